/*
 * Bridges Xamarin.Forms image types to native Android views. It maps Forms Aspect values to
 * ImageView scale types, and it draws a font glyph into a Bitmap and places it on an ImageButton.
 * The async icon method builds a FontImageSource and sends it through GetBitmap. GetBitmap uses
 * GetHandler to pick a Forms Android handler by source type, and the finished bitmap goes to the
 * synchronous overload, which finds the button by resource id.
 */
using Xamarin.Forms;
using Android.Widget;
using System.Threading.Tasks;
using Android.Graphics;
using ZendaLio.Forms.Views;
using Android.Content;
using System.Threading;
using Xamarin.Forms.Platform.Android;
using Android.Views;

namespace Platform.Library.Droid
{
    public static class ImageExtensions
    {
        /// <summary>
        /// Scale types are cached lazily, each one created the first time its Aspect is mapped.
        /// </summary>
        static ImageView.ScaleType s_fill;
        static ImageView.ScaleType s_aspectFill;
        static ImageView.ScaleType s_aspectFit;

        public static ImageView.ScaleType ToScaleType(this Aspect aspect)
        {
            switch (aspect)
            {
                case Aspect.Fill:
                    return s_fill ?? (s_fill = ImageView.ScaleType.FitXy);
                case Aspect.AspectFill:
                    return s_aspectFill ?? (s_aspectFill = ImageView.ScaleType.CenterCrop);
                // Default is stacked on the AspectFit case, so any Aspect value not listed maps to
                // FitCenter.
                default:
                case Aspect.AspectFit:
                    return s_aspectFit ?? (s_aspectFit = ImageView.ScaleType.FitCenter);
            }
        }

        public static async Task<Bitmap> SetImageButtonIcon(this Android.Views.View view, Context context, int resourceId, string glyph, Xamarin.Forms.Color color)
        {
            var bitmap = await new FontImageSource
                                {
                                    FontFamily = Styles.ThriveIconFontFamily,
                                    Color = color,
                                    Glyph = glyph
                                }.GetBitmap(context);
            // The caller gets the bitmap back after it has been placed on the button.
            bitmap.SetImageButtonIcon(view, resourceId);
            return bitmap;
        }

        public static Bitmap SetImageButtonIcon(this Bitmap bitmap, Android.Views.View view, int resourceId)
        {
            var imageButton = view.FindViewById<Android.Widget.ImageButton>(resourceId);
            // Clearing the background leaves only the glyph bitmap visible on the button.
            imageButton.Background = null;
            imageButton.SetImageBitmap(bitmap);
            return bitmap;
        }

        static async Task<Bitmap> GetBitmap(this ImageSource imageSource, Context context, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (imageSource == null)
                return null;

            return await imageSource.GetHandler()?.LoadImageAsync(imageSource, context, cancellationToken);
        }

        /// <summary>
        /// Returns null when the source is none of the four handled types.
        /// </summary>
        static IImageSourceHandler GetHandler(this ImageSource imageSource)
        {
            IImageSourceHandler returnValue = null;
            if (imageSource is FontImageSource)
                returnValue = new FontImageSourceHandler();
            else if (imageSource is UriImageSource)
                returnValue = new ImageLoaderSourceHandler();
            else if (imageSource is FileImageSource)
                returnValue = new FileImageSourceHandler();
            else if (imageSource is StreamImageSource)
                returnValue = new StreamImagesourceHandler();
            return returnValue;
        }
    }
}
