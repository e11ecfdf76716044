/*
 * A named group of view model items built on a range observable collection, filled from the given
 * items at construction.
 */
using System.Collections.Generic;

namespace ZendaLio.Portable.Models
{
    public class ItemGroup<TItemViewModel> : RangeObservableCollection<TItemViewModel>
    {
        public string Name { get; private set; }

        public ItemGroup(string name, IEnumerable<TItemViewModel> items)
            : base(items)
        {
            Name = name;
        }
    }
}
