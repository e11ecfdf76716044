/*
 * Extension helpers that load a TabImageView's picture into its CachedImageView control.
 */
using System;
using Android.Content;
using System.Threading.Tasks;
using ZendaLio.Droid.Views;
using ZendaLio.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace ZendaLio.Droid.Renderers
{
	public static class ImageRendererExtensions
	{
		/// <summary>
		/// A FuncSource takes priority. Otherwise the URI of a UriImageSource is wrapped in a
		/// function, which yields null for any other source kind. IsFuncLoading stays true until
		/// the load completes.
		/// </summary>
		public static async Task SetSource(
			this ImageRenderer renderer)
		{
			var tabImageView = renderer.Element as TabImageView;
			tabImageView.IsFuncLoading = true;
			var sourceFunc = tabImageView?.FuncSource;
			if (sourceFunc == null)
			{
				string sourceUri = (tabImageView?.Source as UriImageSource)?.Uri?.AbsoluteUri;
				sourceFunc = () => sourceUri;
			}

			await ((CachedImageView)renderer.Control).SetSource(sourceFunc);
			tabImageView.IsFuncLoading = false;
		}

		public static async Task SetFontIconSource(this ImageRenderer renderer, Context context)
		{
			FontImageSource imageIconSource = (renderer.Element as TabImageView).Source as FontImageSource;

			// Only font icon sources are rendered to a bitmap, and any other source leaves the
			// control untouched.
			if (imageIconSource != null)
			{
				var imageControl = renderer.Control as CachedImageView;

				var bitmap = await ImageSourceHandlerExtensions.GetBitmap(imageIconSource, context);

				imageControl.SetImageBitmap(bitmap);
			}
		}
	}
}
