/*
 * Holds one bindable locker filter choice. FilterName, Enabled and Selected go through SetProperty
 * and raise change notifications. FilterValue and FilterSelectedCommand are plain properties, so
 * replacing them notifies nothing.
 */
using ZendaLio.Portable.ViewModels;
using System.Windows.Input;

namespace ZendaLio.Portable.Models.Locker
{
    public class LockerFilterOption : BaseViewModel
    {
        private string _filterName;
        public string FilterName
        {
            get { return _filterName; }
            set { SetProperty(ref _filterName, value); }
        }

        public DateFilter FilterValue { get; set; }

        private bool _enabled;
        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value); }
        }

        private bool _selected;
        public bool Selected
        {
            get { return _selected; }
            set { SetProperty(ref _selected, value); }
        }

        public ICommand FilterSelectedCommand { get; set; }
    }
}
