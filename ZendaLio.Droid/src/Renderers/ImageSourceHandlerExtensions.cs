/*
 * Picks an Android image handler for a Xamarin.Forms ImageSource by its concrete type, then uses
 * that handler to load a Bitmap asynchronously. GetBitmap relies on GetHandler, so any source type
 * GetHandler does not match produces no bitmap.
 */
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace ZendaLio.Droid.Renderers
{
    public static class ImageSourceHandlerExtensions
    {
        public static IImageSourceHandler GetHandler(this ImageSource imageSource)
        {
            IImageSourceHandler returnValue = null;
            // The checks run in order and the first match wins; a source of any other type leaves
            // the result null.
            if (imageSource is UriImageSource)
            {
                returnValue = new ImageLoaderSourceHandler();
            }
            else if (imageSource is FileImageSource)
            {
                returnValue = new FileImageSourceHandler();
            }
            else if (imageSource is StreamImageSource)
            {
                returnValue = new StreamImagesourceHandler();
            }
            else if (imageSource is FontImageSource)
            {
                returnValue = new FontImageSourceHandler();
            }

            return returnValue;
        }

        public static Task<Bitmap> GetBitmap(this ImageSource imageSource, Context context, CancellationToken cancellationToken = default(CancellationToken))
        {
            var handler = imageSource?.GetHandler();
            if (handler == null)
            {
              // This path returns no Task at all, so callers must test the result for null before
              // awaiting it.
              return null;
            }

            return handler.LoadImageAsync(imageSource, context, cancellationToken);
        }
    }
}
