/*
 * Maps BuildLoadPage to a renderer that switches the window to resize mode while the page is
 * attached.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.BuildLoadPage), typeof(ZendaLio.Droid.BuildPageRenderer))]

namespace ZendaLio.Droid {
    using Android.Content;

    public class BuildPageRenderer : SoftInputPageRenderer {
        public BuildPageRenderer( Context context ) : base( context ) {
        }
    }
}
