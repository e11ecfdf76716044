/*
 * Android renderer for FastCircleImage that keeps all TabImageViewRenderer handling and swaps only
 * the native view for a CircleCachedImageView.
 */
using Android.Content;
using ZendaLio.Droid.Renderers;
using ZendaLio.Droid.Views;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Views.FastCircleImage), typeof(ZendaLio.Droid.Renderers.FastCircleTabImageViewRenderer))]
namespace ZendaLio.Droid.Renderers
{
	public class FastCircleTabImageViewRenderer : TabImageViewRenderer
	{
		public FastCircleTabImageViewRenderer(Context context) : base(context)
		{
		}

		/// <summary>
		/// Nothing else is overridden, so this view type is the only difference from the base
		/// renderer.
		/// </summary>
		protected override CachedImageView GetControl(Context context)
		{
			return new CircleCachedImageView(context);
		}
	}
}
