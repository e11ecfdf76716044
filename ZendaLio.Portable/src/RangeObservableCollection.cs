using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace ZendaLio.Portable
{
    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RangeObservableCollection() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RangeObservableCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RangeObservableCollection(List<T> list) : base(list)
        {
        }

        /// <summary>
        /// Add range method
        /// adds a list to the collections and implements a single notification on the property changed and collection changed
        /// </summary>
        /// <param name="range"></param>
        /// <examples>
        /// <code>
        /// var list = new List<int>() {1,2,3,4};
        /// var collection = new RangeObservableCollection<int>() 
        /// collection.AddRange(list)
        /// </code>
        /// </examples>
        public void AddRange(IList<T> range)
        {
            // The count from before the add becomes the starting index reported in the Add event.
            var count = Count;
            // Adding to Items skips the per-item events, so listeners get one notification for the
            // whole range.
            foreach (var item in range)
                Items.Add(item);
            
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            // "Item[]" is the name bindings watch for indexer changes.
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            // A range-add event can throw in some list controls. The range is cast to IList, which
            // IList<T> implementations such as List<T> support.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs
                (NotifyCollectionChangedAction.Add, (IList)range, count));
        }
    }
}
