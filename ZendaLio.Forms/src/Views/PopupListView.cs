/*
 * A popup frame shows a single-selection CollectionView, opens and closes itself by scaling, and
 * closes when the user taps outside it or picks an item. ItemsSource and ItemTemplate are passed
 * on to the inner list through property-changing callbacks. Picking an item hides the popup,
 * copies the inner list's choice into SelectedItem and raises SelectedItemChanged. Show registers
 * the tap-outside handler. Hiding removes that handler, shrinks the popup to scale zero and then
 * invokes ShouldHidePopup.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZendaLio.Forms.Behaviors;
using ZendaLio.Forms.Effects;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    public sealed class PopupListView<T> : Frame where T : class
    {
        /// <summary>
        /// Radius that CornerRadiusMaskEffect applies to the inner StackLayout, so the list is
        /// clipped to rounded corners.
        /// </summary>
        private const Single _cornerRadiusMaskEffectCornerRadius = 4f;

        /// <summary>
        /// Backing field for the inner list. It is filled the first time SelectableListView is
        /// read, which happens inside Build.
        /// </summary>
        private CollectionView _selectableListView;
        /// <summary>
        /// Hide routine shared by the tap-outside callback and the selection handler.
        /// </summary>
        private readonly Func<Task> _hideFunc;

        public PopupListView()
        {
            // Build runs before _hideFunc is assigned, because it creates the inner list and wires
            // its SelectionChanged handler. That handler reads _hideFunc only when a selection
            // event fires.
            Build();
            Effects.Add(new KeyboardMoveEffect());
            Padding = 0;

            _hideFunc = async () =>
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    HasShadow = false;
                }

                // The tap-outside callback is cleared first, so further outside taps cannot start
                // a second hide while the animation runs.
                TapOutsideEffect.SetTappedOutside(_selectableListView, null);
                await this.ScaleTo(0, 250, Easing.SpringIn);
                // On Android the popup is also made invisible once it has shrunk. On other
                // platforms IsVisible keeps its value and scale 0 alone hides it.
                IsVisible = IsVisible && Device.RuntimePlatform != Device.Android;
                // The owner's command is run only after the close animation has been awaited.
                if (ShouldHidePopup.CanExecute(EventArgs.Empty))
                {
                    ShouldHidePopup.Execute(EventArgs.Empty);
                }

                return;
            };

            // The popup starts collapsed, and Show scales it from 0 to 1.
            Scale = 0;
            IsVisible = IsVisible && Device.RuntimePlatform != Device.Android;
        }

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(PopupListView<T>), null, BindingMode.TwoWay);

        private static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(ObservableCollection<T>),
                typeof(PopupListView<T>), new ObservableCollection<T>(), BindingMode.OneWay, propertyChanging: ItemsSourceChanging);


        private static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate),
                typeof(PopupListView<T>), default(DataTemplate), BindingMode.OneWay, propertyChanging: ItemsTemplateChanging);

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public ObservableCollection<T> ItemsSource
        {
            get => GetValue(ItemsSourceProperty) as ObservableCollection<T>;
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => GetValue(ItemTemplateProperty) as DataTemplate;
            set => SetValue(ItemTemplateProperty, value);
        }

        public System.Windows.Input.ICommand ShouldHidePopup { get; set; }

        public EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged { get; set; }

        /// <summary>
        /// Passes a new collection on to the inner list. Values that are not an
        /// ObservableCollection&lt;T&gt;, including null, leave the inner list unchanged.
        /// </summary>
        private static void ItemsSourceChanging(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is ObservableCollection<T> typedList)
            {
                if (bindable is PopupListView<T> listView)
                {
                    listView.SelectableListView.ItemsSource = typedList;
                }
            }
        }

        /// <summary>
        /// Passes a new template on to the inner list. A null or non-DataTemplate value leaves the
        /// current template in place.
        /// </summary>
        private static void ItemsTemplateChanging(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is DataTemplate templage)
            {
                if (bindable is PopupListView<T> listView)
                {
                    listView.SelectableListView.ItemTemplate = templage;
                }
            }
        }

        /// <summary>
        /// Undoes the hidden state: on Android IsVisible becomes true, and on iOS the shadow
        /// returns. The grow animation is started without awaiting. The tap-outside callback is
        /// registered on each call.
        /// </summary>
        public void Show()
        {
            IsVisible = IsVisible || Device.RuntimePlatform == Device.Android;
            this.ScaleTo(1, 250, Easing.SpringOut);

            if (Device.RuntimePlatform == Device.iOS)
            {
                HasShadow = true;
            }

            TapOutsideEffect.SetTappedOutside(_selectableListView, () =>
            {
                _hideFunc.Invoke();
            });
        }

        private void Build()
        {
            Content = new Frame
            {
                Padding = 0,
                Effects = { new KeyboardMoveEffect() },
                Content = new StackLayout
                {
                    Spacing = 0,
                    Effects = { new CornerRadiusMaskEffect { CornerRadius = _cornerRadiusMaskEffectCornerRadius } },
                    Children =
                    {
                        SelectableListView
                    }
                }
            };
        }

        /// <summary>
        /// Returns the cached list if one exists. Otherwise it creates the list, stores it through
        /// Assign and subscribes SelectionChanged, so later reads reuse the same instance and the
        /// same single handler.
        /// </summary>
        private CollectionView SelectableListView =>
            _selectableListView ?? new CollectionView
            {
                Margin = 0,
                SelectionMode = SelectionMode.Single,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            }.Assign(out _selectableListView).Invoke(s =>
            {
                s.SelectionChanged += (e, args) =>
                {
                    // The hide animation is started without awaiting, so the selection is read and
                    // reported while the popup is still shrinking.
                    _hideFunc?.Invoke();
                    var item = args.CurrentSelection.FirstOrDefault() as T;
                    SelectedItem = SelectableListView.SelectedItem;
                    // The index is looked up in ItemsSource, so an item missing from that
                    // collection is reported with index -1.
                    SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(item, ItemsSource.IndexOf(item)));
                };
            });
    }
}
