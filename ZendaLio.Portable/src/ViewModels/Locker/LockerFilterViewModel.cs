/*
 * Holds the texts and the list of date filter options for a locker filter screen. Each option
 * carries two flags: Enabled, the set in force, and Selected, the pending choice. Four methods
 * rebuild the whole list to move flags between those sets, and two queries turn either set into
 * dates grouped by year.
 */
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Models.Locker;

namespace ZendaLio.Portable.ViewModels.Locker
{
    public class LockerFilterViewModel : BaseViewModel
    {
        string _filterTypeName;
        string _filterTypeDescription;
        string _clearAllButtonText;
        string _showResultsButtonText;
        /// <summary>
        /// Starts as an empty list, so the rebuild methods and queries work before any options are
        /// assigned.
        /// </summary>
        IEnumerable<LockerFilterOption> _filterOptions = new List<LockerFilterOption>();
        public string FilterTypeName
        {
            get
            {
                return _filterTypeName;
            }
            set
            {
                SetProperty (ref _filterTypeName, value);
            }
        }
        public string FilterTypeDescription
        {
            get
            {
                return _filterTypeDescription;
            }
            set
            {
                SetProperty (ref _filterTypeDescription, value);
            }
        }
        public string ClearAllButtonText
        {
            get
            {
                return _clearAllButtonText;
            }
            set
            {
                SetProperty (ref _clearAllButtonText, value);
            }
        }
        public string ShowResultsButtonText
        {
            get
            {
                return _showResultsButtonText;
            }
            set
            {
                SetProperty (ref _showResultsButtonText, value);
                // Setting this text also clears IsBusy.
                IsBusy = false;
            }
        }

        public IEnumerable<LockerFilterOption> FilterOptions
        {
            get
            {
                return _filterOptions;
            }
            set
            {
                SetProperty (ref _filterOptions, value);
            }
        }

        /// <summary>
        /// Turns both flags off on every option; for example, an option with Enabled and Selected
        /// both true becomes false and false.
        /// </summary>
        public void ClearAllEnabledFilterOptions ()
        {
            // Each option is copied into a new instance with its name, value and command, rather
            // than changed in place, and the new collection is assigned through the FilterOptions
            // setter.
            FilterOptions = new RangeObservableCollection<LockerFilterOption> (FilterOptions.Select (f => new LockerFilterOption
            {
                Enabled = false,
                Selected = false,
                FilterName = f.FilterName,
                FilterValue = f.FilterValue,
                FilterSelectedCommand = f.FilterSelectedCommand
            }).ToList());
        }

        /// <summary>
        /// Makes the pending choice the one in force: Enabled takes the value of Selected. An
        /// option that was Selected but not Enabled becomes enabled, and one that was Enabled but
        /// not Selected becomes disabled.
        /// </summary>
        public void UpdateEnabledFilterOptionsWithSelected ()
        {
            FilterOptions = new RangeObservableCollection<LockerFilterOption> (FilterOptions.Select (f => new LockerFilterOption
            {
                Enabled = f.Selected,
                Selected = f.Selected,
                FilterName = f.FilterName,
                FilterValue = f.FilterValue,
                FilterSelectedCommand = f.FilterSelectedCommand
            }).ToList ());
        }

        /// <summary>
        /// Unticks every option but keeps Enabled as it is, so the filters in force stay until
        /// UpdateEnabledFilterOptionsWithSelected runs.
        /// </summary>
        public void ClearAllSelectedFilterOptions ()
        {
            FilterOptions = new RangeObservableCollection<LockerFilterOption> (FilterOptions.Select (f => new LockerFilterOption
            {
                Enabled = f.Enabled,
                Selected = false,
                FilterName = f.FilterName,
                FilterValue = f.FilterValue,
                FilterSelectedCommand = f.FilterSelectedCommand
            }).ToList ());
        }

        /// <summary>
        /// Discards pending changes by setting Selected back to each option's Enabled value.
        /// </summary>
        public void ResetSelectedToEnabledFilterOptions ()
        {
            FilterOptions = new RangeObservableCollection<LockerFilterOption> (FilterOptions.Select (f => new LockerFilterOption
            {
                Enabled = f.Enabled,
                Selected = f.Enabled,
                FilterName = f.FilterName,
                FilterValue = f.FilterValue,
                FilterSelectedCommand = f.FilterSelectedCommand
            }).ToList ());
        }

        /// <summary>
        /// Groups enabled values by Year in ascending order and joins the Months of all values that
        /// share a year. For example, enabled values 2020 [1,2], 2019 [5] and 2020 [3] give 2019
        /// [5], then 2020 [1,2,3].
        /// </summary>
        public IEnumerable<DateFilter> GetEnabledFilterOptions ()
        {
            var filterOptions = FilterOptions.Where (o => o.Enabled && o.FilterValue != null).Select (x => x.FilterValue);
            // filterOptions is a deferred query, so it runs again against FilterOptions for each
            // distinct year.
            return filterOptions.Select(x => x.Year).OrderBy(x => x).Distinct().ToList().Select(y => new DateFilter
            {
                Year = y,
                Months = filterOptions.Where(x => x.Year == y).SelectMany(x => x.Months).ToList()
            }).ToList();
        }

        /// <summary>
        /// Uses the same grouping as GetEnabledFilterOptions, but over the options that are
        /// selected and not yet in force.
        /// </summary>
        public IEnumerable<DateFilter> GetSelectedFilterOptions ()
        {
            // As in the enabled query, null FilterValue is filtered out here.
            var filterOptions = FilterOptions.Where (o => o.Selected && o.FilterValue != null).Select (x => x.FilterValue);
            return filterOptions.Select (x => x.Year).OrderBy (x => x).Distinct ().ToList ().Select (y => new DateFilter
            {
                Year = y,
                Months = filterOptions.Where (x => x.Year == y).SelectMany (x => x.Months).ToList ()
            }).ToList ();
        }

    }
}
