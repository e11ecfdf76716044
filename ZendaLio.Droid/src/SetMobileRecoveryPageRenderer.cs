/*
 * Gives the onboarding SetMobileRecoveryPage the soft-input base renderer, so the window resizes
 * for the keyboard and the previous mode returns on detach.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.Onboarding.SetMobileRecoveryPage), typeof(ZendaLio.Droid.SetMobileRecoveryPageRenderer))]

namespace ZendaLio.Droid {
    using Android.Content;

    public class SetMobileRecoveryPageRenderer : SoftInputPageRenderer {
        public SetMobileRecoveryPageRenderer( Context context ) : base( context ) {
        }
    }
}
