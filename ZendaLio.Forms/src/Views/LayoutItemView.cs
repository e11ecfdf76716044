using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// One tile of a laid-out list. The scroll view places it at its item's frame and recycles it
    /// for other items: Cached marks a tile waiting for reuse, Dispose lets go of what it shows.
    /// </summary>
    public class LayoutItemView : ContentView
    {
        LayoutItemAttributes _layoutItem;

        public LayoutItemView(LayoutItemAttributes layoutItem)
        {
            LayoutItem = layoutItem;
            BindingContext = layoutItem;
        }

        public LayoutItemAttributes LayoutItem
        {
            get => _layoutItem;
            set
            {
                _layoutItem = value;
                if (value != null)
                    Index = value.Index;
            }
        }

        public int Index { get; set; }

        public bool Cached { get; set; }

        /// <summary>
        /// Lets go of the tile's pictures; the tile itself stays usable.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
