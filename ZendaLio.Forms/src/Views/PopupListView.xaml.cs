/*
 * Shows a list inside a frame that pops in by scaling up and pops out by scaling down to zero.
 * Setup fills the inner list and builds the hide routine. A tap on an item runs that routine, and
 * so does a tap outside the list once Show has run. A selection in the list is copied into
 * SelectedItem. Hiding ends by running ShouldHidePopup when that command allows it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Forms.Effects;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    public partial class PopupListView : Frame
    {
        public PopupListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The binding mode is two-way by default, so a selection made in the list flows back to
        /// the bound source.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(PopupListView), null, BindingMode.TwoWay, null, null, null, null, null);
        private Func<Task> hide;

        public object SelectedItem
        {
            set
            {
                SetValue(SelectedItemProperty, value);
            }
        }

        public ICommand ShouldHidePopup { get; set; }

        public ICommand DidSelectItem { get; set; }

        private IEnumerable<object> ItemsSource { get; set; }

        void Setup(DataTemplate itemTemplate, IEnumerable<object> itemsSource)
        {
            ItemsSource = itemsSource;
            listView.ItemTemplate = itemTemplate;
            listView.ItemsSource = itemsSource;
            // The hide routine is only assigned further down in this method, so Setup must run
            // before an item is tapped or Show is called.
            listView.ItemTapped += (sender, e) => { hide(); };
            listView.ItemSelected += (sender, e) => { SelectedItem = listView.SelectedItem; };
            hide = async () =>
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    HasShadow = false;
                }

                TapOutsideEffect.SetTappedOutside(listView, null);
                await this.ScaleTo(0, 250, Easing.SpringIn);

                // On Android, IsVisible is left as it is and the popup stays in the layout at
                // scale 0. On other platforms it becomes false.
                IsVisible &= Device.RuntimePlatform != Device.Android;

                if (ShouldHidePopup.CanExecute(EventArgs.Empty))
                {
                    ShouldHidePopup.Execute(EventArgs.Empty);
                }
            };
            // The popup starts collapsed, so the first Show grows it from nothing to full size.
            Scale = 0;

            IsVisible &= Device.RuntimePlatform != Device.Android;
        }

        public void Show()
        {
            // IsVisible is forced to true only on Android. On other platforms it is left
            // unchanged.
            IsVisible |= Device.RuntimePlatform == Device.Android;
            this.ScaleTo(1d, 250, Easing.SpringOut);
            if (Device.RuntimePlatform == Device.iOS)
                HasShadow = true;
            // The handler calls hide when it fires, not when it is set, so it uses whatever
            // routine Setup last built.
            TapOutsideEffect.SetTappedOutside(listView, () => { this.hide(); });
        }
    }
}
