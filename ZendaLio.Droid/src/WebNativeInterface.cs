/*
 * Exposes a Run method to web view JavaScript that tells the given renderer its content has
 * loaded; disposing clears the renderer so later calls do nothing.
 */
using Android.Content;
using Android.Webkit;

using Java.Interop;

namespace ZendaLio.Droid {
    using Java.Lang;

    /// <summary>
    /// Injects JavaScript into web view to set native loaded property.
    /// </summary>
    public class WebNativeInterface : Object {
        private ILoadedRenderer _renderer;

        public WebNativeInterface( Context context, ILoadedRenderer renderer ) {
            _renderer = renderer;
        }

        [Export]
        [JavascriptInterface]
        public void Run() {
            _renderer?.Loaded();
        }

        protected override void Dispose( bool disposing ) {
            _renderer = null;

            base.Dispose( disposing );
        }
    }
}
