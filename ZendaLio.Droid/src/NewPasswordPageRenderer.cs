/*
 * Registers the onboarding NewPasswordPage renderer; all behaviour comes from the soft-input base
 * renderer, which restores the original keyboard mode on detach.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.Onboarding.NewPasswordPage), typeof(ZendaLio.Droid.NewPasswordPageRenderer))]

namespace ZendaLio.Droid {
    using Android.Content;

    public class NewPasswordPageRenderer : SoftInputPageRenderer {
        public NewPasswordPageRenderer( Context context ) : base( context ) {
        }
    }
}
