/*
 * An observable collection with a settable grouping key. The constructor copies the given items
 * into the new collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZendaLio.Portable.Models
{
    public class ObservableGroup<T> : ObservableCollection<T>
    {
        public string Key { get; set; }

        public ObservableGroup(IEnumerable<T> collection)
            : base(collection)
        {

        }
    }
}
