/*
 * Renders AppDetailsPage with the soft-input base renderer, which switches the window to resize
 * mode while the page is attached.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.AppDetailsPage), typeof(ZendaLio.Droid.AppDetailsPageRenderer))]

namespace ZendaLio.Droid {
    using Android.Content;

    public class AppDetailsPageRenderer : SoftInputPageRenderer {
        public AppDetailsPageRenderer( Context context ) : base( context ) {
        }
    }
}
