/*
 * Registers the Android renderer for PreviewVideoView, which hands element setup, property
 * changes, drawing and cleanup to a PreviewVideoViewRendererImpl through BaseDroidRenderer.
 */
using Android.Content;
using Com.Google.Android.Exoplayer2.UI;
using ZendaLio.Forms.Views;
using Xamarin.Forms.Platform.Android;


[assembly: Xamarin.Forms.ExportRenderer(typeof(PreviewVideoView), typeof(Platform.Library.Droid.Renderers.PreviewVideoViewRenderer))]

namespace Platform.Library.Droid.Renderers
{
    /// <summary>
    /// Video preview renderer backed by ExoPlayer's PlayerView.
    /// </summary>
    public class PreviewVideoViewRenderer : BaseDroidRenderer<PreviewVideoView, PlayerView>
    {
        /// <summary>
        /// Each renderer gets its own impl instance, so the base class's once-only Cleanup guard
        /// and any state the impl keeps are never shared between views.
        /// </summary>
        public PreviewVideoViewRenderer(Context context) : base(context, new PreviewVideoViewRendererImpl(context))
        {
        }
    }
}
