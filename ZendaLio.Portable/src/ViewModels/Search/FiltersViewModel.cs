/*
 * Combines several filter groups. It gathers every group's selected values into one list and
 * passes Clear and Close on to each group's own commands. It also turns IsOpen and
 * AnyFilterSelected changes in any group into notifications for AnyFilterOpen, AnyFilterSelected
 * and AnyClearableFilterSelected.
 */
using System.Linq;
using System.Windows.Input;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Search;

namespace ZendaLio.Portable.ViewModels.Search
{
    public class FiltersViewModel : BaseViewModel
    {
        private readonly IChangeableCommandFactory _commandFactory;
        private ICommand _clearCommand;
        private ICommand _closeCommand;
        
        public ICommand ClearCommand
        {
            get => _clearCommand;
            set => SetProperty(ref _clearCommand, value);
        }

        public ICommand CloseCommand
        {
            get => _closeCommand;
            set => SetProperty(ref _closeCommand, value);
        }

        public ChildPropertyChangedObservableCollection<FilterViewModel> Filters { get; } =
            new ChildPropertyChangedObservableCollection<FilterViewModel>();

        /// <summary>
        /// Groups are flattened in collection order: groups holding [a, b] and [c] give [a, b, c].
        /// </summary>
        public SequenceEqualityList<IFilterOptionValue> GetSelectedValues()
        {
            var selectedValues = Filters?.SelectMany(f => f.GetSelectedValues());
            return selectedValues != null
                ? new SequenceEqualityList<IFilterOptionValue>(selectedValues)
                : new SequenceEqualityList<IFilterOptionValue>();
        } 

        public FiltersViewModel(IChangeableCommandFactory commandFactory)
        {
            _commandFactory = commandFactory;

            ClearCommand = _commandFactory.Create(Clear);
            CloseCommand = _commandFactory.Create(Close);
            
            Filters.CollectionChanged += Filters_CollectionChanged;
            Filters.ChildElementPropertyChanged += Filters_ChildElementPropertyChanged;
        }

        private void Clear()
        {
            // This runs each group's GlobalClearCommand, so a group that overrides GlobalClear,
            // such as StickyFilterViewModel, keeps its selections; ToList lets the loop walk a
            // copy of the collection.
            Filters.ToList().ForEach(f => f.GlobalClearCommand.Execute(null));
        }

        private void Close()
        {
            // Each group's Close restores its snapshot, so selections that were changed but not
            // applied are undone.
            Filters.ToList().ForEach(f => f.CloseCommand.Execute(null));
        }

        private void Filters_ChildElementPropertyChanged(ChildPropertyChangedObservableCollection<FilterViewModel>.ChildElementPropertyChangedEventArgs e)
        {
            if (e.EventArgs.PropertyName == nameof(FilterViewModel.IsOpen))
            {
                ReEvaluateAnyFilterOpen();
            }

            // This notification arrives because FilterViewModel raises AnyFilterSelected whenever
            // its options or their Selected flags change.
            if (e.EventArgs.PropertyName == nameof(FilterViewModel.AnyFilterSelected))
            {
                ReEvaluateAnyFilterSelected();
            }
        }

        private void Filters_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Adding or removing a group can change every aggregate, so all of them are re-raised.
            ReEvaluateAnyFilterOpen();
            ReEvaluateAnyFilterSelected();
        }

        private void ReEvaluateAnyFilterOpen()
        {
            OnPropertyChanged(nameof(AnyFilterOpen));
        }

        private void ReEvaluateAnyFilterSelected()
        {
            OnPropertyChanged(nameof(AnyFilterSelected));
            OnPropertyChanged(nameof(AnyClearableFilterSelected));
        }

        public bool AnyFilterOpen => Filters.Any(f => f.IsOpen);
        public bool AnyFilterSelected => Filters.Any(f => f.AnyFilterSelected);
        /// <summary>
        /// Groups whose SupportsGlobalClear is false are ignored: if a selected sticky group is the
        /// only selection, AnyFilterSelected is true but this is false.
        /// </summary>
        public bool AnyClearableFilterSelected => Filters.Any(f => f.SupportsGlobalClear && f.AnyFilterSelected);
    }
}
