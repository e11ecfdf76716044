/*
 * Registers a renderer for the onboarding MobileConfirmationPage that only inherits the soft-input
 * base renderer, switching the window to resize mode while attached.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.Onboarding.MobileConfirmationPage), typeof(ZendaLio.Droid.MobileConfirmationPageRenderer))]

namespace ZendaLio.Droid {
    using Android.Content;

    public class MobileConfirmationPageRenderer : SoftInputPageRenderer {
        public MobileConfirmationPageRenderer( Context context ) : base( context ) {
        }
    }
}
