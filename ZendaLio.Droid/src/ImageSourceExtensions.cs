/*
 * Loads a Xamarin.Forms ImageSource into an Android Bitmap by choosing the platform handler that
 * matches its concrete type.
 */
using System.Threading;
using System.Threading.Tasks;

using Android.Content;
using Android.Graphics;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace ZendaLio.Droid {
    public static class ImageSourceExtensions {
        /// <summary>
        /// Font, URI, file and stream sources each get a new handler; any other source type yields
        /// null.
        /// </summary>
        static IImageSourceHandler GetHandler( this ImageSource imageSource ) {
            if ( imageSource is FontImageSource ) {
                return new FontImageSourceHandler();
            } else if ( imageSource is UriImageSource ) {
                return new ImageLoaderSourceHandler();
            } else if ( imageSource is FileImageSource ) {
                return new FileImageSourceHandler();
            } else if ( imageSource is StreamImageSource ) {
                return new StreamImagesourceHandler();
            }

            return null;
        }

        public static async Task<Bitmap> GetBitmap( this ImageSource imageSource, Context context, CancellationToken cancellationToken = default ) {
            // A null source returns null before any handler is picked.
            if ( imageSource == null )
                return null;

            var handler = imageSource.GetHandler();
            // The context and cancellation token are passed straight on to the handler's loader.
            return await handler?.LoadImageAsync( imageSource, context, cancellationToken );
        }
    }
}
