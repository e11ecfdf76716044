/*
 * Generic Xamarin.Forms renderer that hands its lifecycle to a DroidRendererImpl. Element changes
 * become Cleanup and Initialise, property changes and drawing are passed through, and disposal
 * triggers Cleanup. A single _cleanedUp flag makes Cleanup run at most once per renderer, whether
 * reached through an element change or Dispose.
 */
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using System.ComponentModel;
using Android.Graphics;
using Android.Content;

namespace Platform.Library.Droid.Renderers
{
    public abstract class BaseDroidRenderer<TElement, TControl> : ViewRenderer<TElement, TControl>
        where TElement : View
        where TControl : global::Android.Views.View
    {
        /// <summary>
        /// Never reset, so after the first cleanup neither later element swaps nor Dispose call
        /// Cleanup again.
        /// </summary>
        private bool _cleanedUp;
        private readonly DroidRendererImpl<TElement, TControl> _impl;

        public BaseDroidRenderer(Context context, DroidRendererImpl<TElement, TControl> impl) : base(context)
        {
            _impl = impl;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
            base.OnElementChanged(e);

            // The old element is cleaned up before the new one is initialised, so subscriptions
            // are released before new ones are made.
            if (e.OldElement != null && !_cleanedUp)
            {
                _impl.Cleanup(e.OldElement, Control);
                _cleanedUp = true;
            }

            if (e.NewElement != null)
            {
                // Control is null on first use; the impl may return it unchanged or build a new
                // view.
                var control = _impl.Initialise(e.NewElement, Control);
                // The native control is set whenever Initialise returns a control other than the
                // existing Control.
                if (control != Control)
                {
                    SetNativeControl(control);
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _impl.HandlePropertyChanged(e.PropertyName, this.Element, this.Control, () => base.OnElementPropertyChanged(sender, e));
        }

        protected override void OnDraw(Canvas canvas)
        {
            _impl.OnDraw(canvas);
            // The impl draws first, then the base renderer.
            base.OnDraw(canvas);
        }

        protected override void Dispose(bool disposing)
        {
            if (!_cleanedUp)
            {
                // Runs whatever the disposing flag is, using the Element and Control current at
                // that point.
                _impl.Cleanup(Element, Control);
                _cleanedUp = true;
            }

            base.Dispose(disposing);
        }
    }
}
