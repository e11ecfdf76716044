// Stand-in for PanCardView (not the real package): its carousel, handed on to Forms'
// CarouselView. The selected index is Forms' Position, a user interaction is Forms' dragging,
// and pan swiping is Forms' swiping.
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace PanCardView
{
    public class CarouselView : Xamarin.Forms.CarouselView
    {
        public static readonly BindableProperty IsPanSwipeEnabledProperty = IsSwipeEnabledProperty;

        INotifyCollectionChanged _observedItems;

        public int SelectedIndex
        {
            get => Position;
            set
            {
                // A move the app asks for is an automatic interaction; with no renderer to
                // animate it, it ends as soon as the position is set.
                IsAutoInteractionRunning = true;
                OnPropertyChanged(nameof(IsAutoInteractionRunning));
                Position = value;
                IsAutoInteractionRunning = false;
                OnPropertyChanged(nameof(IsAutoInteractionRunning));
            }
        }

        public object SelectedItem => ItemsSource?.Cast<object>().ElementAtOrDefault(Position);

        public int ItemsCount => ItemsSource?.Cast<object>().Count() ?? 0;

        public bool IsAutoInteractionRunning { get; private set; }

        public bool IsUserInteractionRunning => IsDragging;

        public bool IsAutoNavigatingAnimationEnabled
        {
            get => IsScrollAnimated;
            set => IsScrollAnimated = value;
        }

        /// <summary>
        /// Whether the renderer reuses item views; held for it.
        /// </summary>
        public bool IsViewReusingEnabled { get; set; } = true;

        public Thickness Padding { get; set; }

        public bool IsClippedToBounds { get; set; }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == IsDraggingProperty.PropertyName)
                OnPropertyChanged(nameof(IsUserInteractionRunning));

            if (propertyName == ItemsSourceProperty.PropertyName)
            {
                if (_observedItems != null)
                    _observedItems.CollectionChanged -= OnItemsChanged;
                _observedItems = ItemsSource as INotifyCollectionChanged;
                if (_observedItems != null)
                    _observedItems.CollectionChanged += OnItemsChanged;
                OnPropertyChanged(nameof(ItemsCount));
            }
        }

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => OnPropertyChanged(nameof(ItemsCount));
    }
}
