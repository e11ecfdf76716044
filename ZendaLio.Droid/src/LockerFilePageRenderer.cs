/*
 * Renders LockerFilePage through the soft-input base renderer, so the window resizes for the
 * keyboard while the page is shown.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.Locker.LockerFilePage), typeof(ZendaLio.Droid.LockerFilePageRenderer))]

namespace ZendaLio.Droid {
    using Android.Content;

    public class LockerFilePageRenderer : SoftInputPageRenderer {
        public LockerFilePageRenderer( Context context ) : base( context ) {
        }
    }
}
