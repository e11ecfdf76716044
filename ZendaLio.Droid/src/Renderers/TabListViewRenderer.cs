/*
 * Renders NoHighlightListView and reports scrolling to it by listening to the native list's
 * scroll-state events. It subscribes when a new element arrives and unsubscribes when an old one
 * leaves.
 */
using Android.Views;
using ZendaLio.Forms.Views;
using ZendaLio.Droid.Renderers;
using Xamarin.Forms.Platform.Android;
using Android.Content;
using Xamarin.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.NoHighlightListView), typeof(ZendaLio.Droid.Renderers.TabListViewRenderer))]

namespace ZendaLio.Droid.Renderers
{
    public class TabListViewRenderer : ListViewRenderer
    {
        public TabListViewRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // unsubscribe
                Control.ScrollStateChanged -= Control_ScrollStateChanged;
            }

            if (e.NewElement != null)
            {
                // subscribe
                Control.ScrollStateChanged += Control_ScrollStateChanged;
            }
        }

        /// <summary>
        /// Calls OnScrolled on each change into a non-idle state, so a drag that turns into a fling
        /// reports twice, while returning to idle reports nothing.
        /// </summary>
        void Control_ScrollStateChanged(object sender, Android.Widget.AbsListView.ScrollStateChangedEventArgs e)
        {
            // 0 = idle, 1 = touch scroll, 2 = flinging (still moving)
            if (e.ScrollState != Android.Widget.ScrollState.Idle)
            {
                (this.Element as NoHighlightListView)?.OnScrolled();
            }
        }

    }
}
