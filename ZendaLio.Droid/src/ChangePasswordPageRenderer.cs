/*
 * Gives ChangePasswordPage the soft-input base renderer, so the keyboard resizes the window rather
 * than covering fields at the bottom.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.ChangePasswordPage), typeof(ZendaLio.Droid.ChangePasswordPageRenderer))]

namespace ZendaLio.Droid {
    using Android.Content;

    public class ChangePasswordPageRenderer : SoftInputPageRenderer {
        public ChangePasswordPageRenderer( Context context ) : base( context ) {
        }
    }
}
