/*
 * Registers this renderer for UserProfilePage, which switches the window to resize mode for the
 * keyboard while attached.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.UserProfilePage), typeof(ZendaLio.Droid.UserProfilePageRenderer))]

namespace ZendaLio.Droid {
    using Android.Content;

    public class UserProfilePageRenderer : SoftInputPageRenderer {
        /// <summary>
        /// Unless the context is an activity, the base renderer leaves the soft-input mode
        /// unchanged.
        /// </summary>
        public UserProfilePageRenderer( Context context ) : base( context ) {
        }
    }
}
