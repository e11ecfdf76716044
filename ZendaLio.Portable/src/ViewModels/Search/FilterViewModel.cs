/*
 * Manages one filter group: a collection of options, an open flag, and commands to open, apply,
 * close and clear it. Open snapshots each option's selection. Close restores that snapshot and so
 * throws away unapplied changes, while Apply just drops the snapshot and keeps them. A change to
 * the collection or to any option's Selected re-raises AnyFilterSelected and refreshes
 * ClearCommand's enabled state. Subclasses can override the commands' actions and report through
 * SupportsGlobalClear whether a global clear reaches them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models.Search;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Search
{
	using General = ZendaLio.Portable.Localisation.General;
	public class FilterViewModel : BaseViewModel
	{
		private bool _isOpen;
		private string _label;
		private string _description;
		private string _applyButtonText;
		private string _clearButtonText;
		/// <summary>
		/// Snapshot taken by Open, in the same order as FilterOptions; null when the group isn't
		/// open or its changes were applied.
		/// </summary>
		private List<FilterState> _initialFilterState;
		public IChangeableAsyncCommand _applyCommand;
		public IChangeableCommand _clearCommand;
		public IChangeableCommand _globalClearCommand;
		public ICommand _openCommand;
		public IChangeableAsyncCommand _closeCommand;
		private readonly ILocalisationStore _localisationStore;

		public bool IsOpen
		{
			get => _isOpen;
			set => SetProperty(ref _isOpen, value);
		}

		public string Label
		{
			get => _label;
			set => SetProperty(ref _label, value);
		}

		public string Description
		{
			get => _description;
			set => SetProperty(ref _description, value);
		}

		/// <summary>
		/// Setting the apply button text (the count it shows) also clears the busy flag.
		/// </summary>
		public string ApplyButtonText
		{
			get => _applyButtonText;
			set
			{
				SetProperty(ref _applyButtonText, value);
				IsBusy = false;
			}
		}

		public string ClearButtonText
		{
			get => _clearButtonText;
			set => SetProperty(ref _clearButtonText, value);
		}
		
		public ChildPropertyChangedObservableCollection<FilterOptionViewModel> FilterOptions => _filterOptions;

		public IChangeableAsyncCommand ApplyCommand
		{
			get => _applyCommand;
			set => SetProperty(ref _applyCommand, value);
		}

		public IChangeableCommand ClearCommand
		{
			get => _clearCommand;
			set => SetProperty(ref _clearCommand, value);
		}

		public IChangeableCommand GlobalClearCommand
		{
			get => _globalClearCommand;
			set => SetProperty(ref _globalClearCommand, value);
		}

		public ICommand OpenCommand
		{
			get => _openCommand;
			set => SetProperty(ref _openCommand, value);
		}

		public IChangeableAsyncCommand CloseCommand
		{
			get => _closeCommand;
			set => SetProperty(ref _closeCommand, value);
		}

		/// <summary>
		/// It is initialised at declaration, so it already exists when the constructor attaches its
		/// handlers.
		/// </summary>
		private ChildPropertyChangedObservableCollection<FilterOptionViewModel> _filterOptions =
			new ChildPropertyChangedObservableCollection<FilterOptionViewModel>();

		public FilterViewModel(IChangeableCommandFactory commandFactory, ILocalisationStore localisationStore)
		{
			_localisationStore = localisationStore;
			
			ApplyCommand = commandFactory.CreateAsync(Apply);
			// Clear and GlobalClear are enabled only while some option is selected.
			ClearCommand = commandFactory.Create(Clear, () => AnyFilterSelected);
			GlobalClearCommand = commandFactory.Create(GlobalClear, () => AnyFilterSelected);
			CloseCommand = commandFactory.CreateAsync(Close);
			OpenCommand = commandFactory.Create(Open);
			
			ApplyButtonText = _localisationStore.Get(General.ShowResults);
			ClearButtonText = _localisationStore.Get(General.Clear);

			FilterOptions.CollectionChanged += FilterOptions_CollectionChanged;
			FilterOptions.ChildElementPropertyChanged += FilterOptions_ChildElementPropertyChanged;
		}

		private void FilterOptions_ChildElementPropertyChanged(ChildPropertyChangedObservableCollection<FilterOptionViewModel>.ChildElementPropertyChangedEventArgs e)
		{
			// Only Selected matters here; changes to other option properties, such as FilterName,
			// don't affect AnyFilterSelected.
			if (e.EventArgs.PropertyName == nameof(FilterOptionViewModel.Selected))
			{
				ReEvaluateAnyFilterSelected();
			}
		}

		private void FilterOptions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			ReEvaluateAnyFilterSelected();
		}
		
		private void ReEvaluateAnyFilterSelected()
		{
			// AnyFilterSelected is computed, so it needs an explicit notification;
			// FiltersViewModel listens for it to update its own totals.
			OnPropertyChanged(nameof(AnyFilterSelected));
			ClearCommand.ChangeCanExecute();
		}

		public List<IFilterOptionValue> GetSelectedValues()
		{
			// Returns selected values in collection order: options A, B and C with A and C
			// selected give A's value then C's; with none selected the list is empty.
			return FilterOptions
			       ?.Where(fo => fo.Selected)
			       .Select(fo => fo.FilterOptionValue)
			       .ToList() ?? new List<IFilterOptionValue>();
		}

		public bool AnyFilterSelected => FilterOptions.Any(f => f.Selected);

		public virtual bool SupportsGlobalClear => true;
		
		protected virtual Task Close()
		{
			// Restores by index, so FilterOptions must keep the same count and order between Open
			// and Close; with no snapshot, current selections stay.
			if (_initialFilterState != null)
			{
				for (var i = 0; i < FilterOptions.Count; i++)
				{
					FilterOptions[i].Selected = _initialFilterState[i].Selected;
				}
			}

			IsOpen = false;
			_initialFilterState = null;
			return Task.CompletedTask;
		}
		
		protected virtual void Open()
		{
			// Each Open replaces any earlier snapshot with the current selections.
			_initialFilterState =
				_filterOptions.Select(x => new FilterState { Selected = x.Selected, FilterName = x.FilterName }).ToList();
			IsOpen = true;
		}

		public virtual Task Apply()
		{
			// Dropping the snapshot keeps the changes made while open, because a later Close then
			// has nothing to restore.
			IsOpen = false;
			_initialFilterState = null;
			return Task.CompletedTask;
		}

		protected virtual void GlobalClear()
		{
			// By default a global clear does the same as a local one; subclasses may override it
			// to opt out.
			Clear();
		}
		
		public virtual void Clear()
		{
			foreach (var filterOption in FilterOptions)
			{
				filterOption.Selected = false;
			}
		}

		/// <summary>
		/// Selection state of one option, keyed by name so it can be serialised and matched against
		/// options later.
		/// </summary>
		public record FilterState
		{
			public string FilterName { get; init; }
			public bool Selected { get; init; }
		}
	}
}
