/*
 * Registers VideoViewRenderer as the Android renderer for the shared VideoView and passes its work
 * to a VideoViewRendererImpl built with the same context.
 */
using Android.Content;
using Android.Widget;
using ZendaLio.Forms.Views;
using VideoView = ZendaLio.Forms.Views.VideoView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(VideoView), typeof(Platform.Library.Droid.Renderers.VideoViewRenderer))]

namespace Platform.Library.Droid.Renderers
{
    public class VideoViewRenderer : BaseDroidRenderer<VideoView, RelativeLayout>
    {
        public VideoViewRenderer(Context context)
            : base(context, new VideoViewRendererImpl(context))
        {
        }
    }
}
