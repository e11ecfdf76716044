using Android.Content;
using Android.Views;

using Xamarin.Forms.Platform.Android;

namespace ZendaLio.Droid {
    /// <summary>
    /// Android: The Keyboard will block fields at bottom of the screen
    /// when using AdjustPan mode.  This Renderer force the Keyboard to use Resize mode,
    /// moving focus to the field.
    /// </summary>
    public class SoftInputPageRenderer : PageRenderer {
        private readonly Context _context;
        private SoftInput _originalSoftInputMode;

        public SoftInputPageRenderer( Context context ) : base( context ) {
            _context = context;
        }

        /// <summary>
        /// Null when the renderer was built with a non-activity context; both hooks then do
        /// nothing.
        /// </summary>
        private Android.App.Activity Activity => _context as Android.App.Activity;

        protected override void OnAttachedToWindow() {
            base.OnAttachedToWindow();

            if ( Element == null || Activity == null )
                return;

            // The previous mode is saved before overriding so detach can restore it for other
            // pages.
            _originalSoftInputMode = Activity.Window.Attributes.SoftInputMode;
            Activity.Window.SetSoftInputMode( SoftInput.AdjustResize );

            // Each attach registers another layout listener on the content view.
            ActivityResizerForKeyboard.AssistActivity( Activity );
        }

        protected override void OnDetachedFromWindow() {
            base.OnDetachedFromWindow();

            if ( Element == null || Activity == null )
                return;

            // Restores whatever mode was captured on attach.
            Activity.Window.SetSoftInputMode( _originalSoftInputMode );
        }
    }
}
