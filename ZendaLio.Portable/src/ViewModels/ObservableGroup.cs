/*
 * An observable collection filled with a copy of a given sequence and tagged with a settable
 * string Key.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZendaLio.Portable.ViewModels
{
    public class ObservableGroup<T> : ObservableCollection<T>
    {
        public string Key { get; set; }

        public ObservableGroup(IEnumerable<T> collection) : base(collection)
        {
        }
    }
}
