/*
 * Same delegation as BaseDroidRenderer but on top of WebViewRenderer, which creates its own
 * Android WebView. The impl configures that control in place rather than supplying one.
 */
using Xamarin.Forms.Platform.Android;
using System.ComponentModel;
using Android.Content;
using Android.Webkit;

namespace Platform.Library.Droid.Renderers
{
    public abstract class BaseDroidWebViewRenderer : WebViewRenderer
    {
        private readonly DroidRendererImpl<global::Xamarin.Forms.WebView, WebView> _impl;

        public BaseDroidWebViewRenderer(Context context, DroidRendererImpl<global::Xamarin.Forms.WebView, WebView> impl) : base(context)
        {
            _impl = impl;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // No cleaned-up flag is kept here, so Cleanup runs for every replaced element and
                // again when the renderer is disposed.
                _impl.Cleanup(e.OldElement, Control);
            }

            if (e.NewElement != null)
            {
                // The returned control is ignored, so anything CreateOrConfigureControl builds
                // never becomes the native control.
                _impl.Initialise(e.NewElement, Control);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _impl.HandlePropertyChanged(e.PropertyName, this.Element, this.Control, () => base.OnElementPropertyChanged(sender, e));
        }

        protected override void Dispose(bool disposing)
        {
            // Cleanup runs only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                _impl.Cleanup(this.Element, this.Control);
            }

            base.Dispose(disposing);
        }
    }
}
