using Android.Content;
using Com.Google.Android.Exoplayer2.UI;
using ZendaLio.Forms.Views;
using Xamarin.Forms.Platform.Android;


namespace Platform.Library.Droid.Renderers
{
    /// <summary>
    /// Video preview renderer backed by ExoPlayer's PlayerView.
    /// </summary>
    public class PreviewVideoViewRenderer : BaseDroidRenderer<PreviewVideoView, PlayerView>
    {
        public PreviewVideoViewRenderer(Context context) : base(context, new PreviewVideoViewRendererImpl(context))
        {
        }
    }
}
