/*
 * Holds one selectable option inside a filter group: its display name, its selected flag and the
 * value it adds to a search. A tap runs TappedCommand, which flips Selected, and the owning
 * FilterViewModel watches for Selected changes to update its own state.
 */
using System.Windows.Input;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models.Search;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Search
{
    public class FilterOptionViewModel : BaseViewModel
    {
        public ICommand _tappedCommand;
        private string _filterName;
        private bool _selected;
        private IFilterOptionValue _filterOptionValue;
        private readonly IChangeableCommandFactory _commandFactory;

        public FilterOptionViewModel(IChangeableCommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
            // The command is built here and bound to HandleTapped, so every tap goes through the
            // same toggle.
            TappedCommand = commandFactory.Create(HandleTapped);
        }

        public void HandleTapped()
        {
            Selected = !Selected;
        }

        public ICommand TappedCommand
        {
            get => _tappedCommand;
            set => SetProperty(ref _tappedCommand, value);
        }
        
        public string FilterName
        {
            get => _filterName;
            set => SetProperty(ref _filterName, value);
        }

        /// <summary>
        /// FilterViewModel's handler matches this property by name, so renaming it stops the parent
        /// from reacting to selection changes.
        /// </summary>
        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        public IFilterOptionValue FilterOptionValue
        {
            get => _filterOptionValue;
            set => SetProperty(ref _filterOptionValue, value);
        }
    }
}
