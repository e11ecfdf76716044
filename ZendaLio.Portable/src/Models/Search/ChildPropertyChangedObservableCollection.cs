/*
 * Re-raises property changes from any contained item as one collection-level event.
 * OnCollectionChanged subscribes to each added item's PropertyChanged and unsubscribes from each
 * removed one. ClearItems unsubscribes from every item before emptying the list. Each item
 * notification then passes through convertedItem_PropertyChanged into ChildElementPropertyChanged,
 * carrying the item and its original arguments.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;

namespace ZendaLio.Portable.Models.Search
{
    public class ChildPropertyChangedObservableCollection<T> : RangeObservableCollection<T>
    {
        /// <summary>
        /// Handlers get no separate sender; the changed item arrives as ChildElement in the
        /// arguments.
        /// </summary>
        public delegate void ChildElementPropertyChangedEventHandler(ChildElementPropertyChangedEventArgs e);

        public event ChildElementPropertyChangedEventHandler ChildElementPropertyChanged;

        public class ChildElementPropertyChangedEventArgs : System.EventArgs
        {
            public PropertyChangedEventArgs EventArgs { get; set; }
            public object ChildElement { get; set; }

            public ChildElementPropertyChangedEventArgs(object item, PropertyChangedEventArgs e)
                {
                ChildElement = item;
                EventArgs = e;
                }
            }

        private void OnChildElementPropertyChanged(object childelement, PropertyChangedEventArgs e)
            {
            if (ChildElementPropertyChanged != null)
                {
                ChildElementPropertyChanged(new ChildElementPropertyChangedEventArgs(childelement, e));
                }
            }

        /// <summary>
        /// The base is notified first, so collection subscribers see the change before item
        /// subscriptions are updated. Detaching works because a new delegate for the same instance
        /// method on this collection compares equal to the one attached.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
            {
            base.OnCollectionChanged(e);
            if (e.Action == NotifyCollectionChangedAction.Add)
                {
                foreach (T convertedItem in e.NewItems)
                    {
                    (convertedItem as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(convertedItem_PropertyChanged);
                    }
                }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                foreach (T convertedItem in e.OldItems)
                    {
                    (convertedItem as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(convertedItem_PropertyChanged);
                    }
                }
            }

        /// <summary>
        /// Unsubscribing must happen before base.ClearItems, since afterwards the items are gone
        /// and a reset notification carries no old items to detach from.
        /// </summary>
        protected override void ClearItems()
            {
            foreach (T item in Items)
                (item as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(convertedItem_PropertyChanged);
            base.ClearItems();
            }

        private void convertedItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
            OnChildElementPropertyChanged(sender, e);
            }
        }
}
