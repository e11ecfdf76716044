using Android.Content;
using Android.Webkit;

using Java.Interop;

using ZendaLio.Droid.Renderers;

namespace ZendaLio.Droid {
    using Java.Lang;

    /// <summary>
    /// Injects JavaScript into web view of document height property to set native view height.
    /// </summary>
    internal class WebNativeHeightInterface : Object {
        /// <summary>
        /// Cleared on dispose so JavaScript calls after teardown are ignored instead of reaching a
        /// dead renderer.
        /// </summary>
        private ModularWebViewRenderer _renderer;

        public WebNativeHeightInterface( Context context, ModularWebViewRenderer renderer ) {
            _renderer = renderer;
        }

        /// <summary>
        /// Export and JavascriptInterface are both needed for the web view's JavaScript to call
        /// this method by name.
        /// </summary>
        [Export]
        [JavascriptInterface]
        public void Run( int newHeight ) {
            // The height is passed through unchanged as reported by the page script.
            _renderer?.Resize( newHeight );
        }

        protected override void Dispose( bool disposing ) {
            _renderer = null;

            base.Dispose( disposing );
        }
    }
}
