/*
 * Registered by the assembly attribute as the Xamarin.Forms handler for stream image sources. It
 * decodes the stream into a mutable RGB 565 bitmap, downsampled by a power of two to fit
 * Constants.MaxImageSize, then rotates it to match the EXIF orientation tag. The same stream is
 * read three times (bounds probe, pixel decode, EXIF read) and is rewound before each read, so it
 * must be seekable. A non-stream source, or one with no stream delegate, gives null.
 */
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using ZendaLio.Portable;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Graphics.Bitmap;

[assembly: ExportImageSourceHandler(typeof(StreamImageSource), typeof(Platform.Library.Droid.Handlers.ExifAwareStreamImageSourceHandler))]

namespace Platform.Library.Droid.Handlers
{
    public sealed class ExifAwareStreamImageSourceHandler : IImageSourceHandler
    {
        public async Task<Android.Graphics.Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = new CancellationToken())
        {
            if (imagesource is StreamImageSource streamImageSource && streamImageSource?.Stream != null)
            {
                var stream = await ((IStreamImageSource)streamImageSource).GetStreamAsync(default(CancellationToken));
                // The position is not assumed to be at the start. The bounds probe in
                // CalculateInSampleSize then leaves the stream advanced, hence the second rewind
                // before decoding.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                var inSampleSize = CalculateInSampleSize(stream);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                var bitmap = await Android.Graphics.BitmapFactory.DecodeStreamAsync(stream, null, new Android.Graphics.BitmapFactory.Options() { InPreferredConfig = Config.Rgb565, InMutable = true, InSampleSize = inSampleSize });
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                var rotatedBitmap = ApplyExifRotation(stream, bitmap);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                return rotatedBitmap;
            }

            return null;
        }

        private int CalculateInSampleSize(System.IO.Stream stream)
        {
            var options = new Android.Graphics.BitmapFactory.Options { InJustDecodeBounds = true };
            Android.Graphics.BitmapFactory.DecodeStream(stream, null, options);

            var width = options.OutWidth;
            var height = options.OutHeight;
            var inSampleSize = 1;

            // Doubles until both scaled sides fit. For example, with a limit of 1000, a 4000x3000
            // image checks 4000, then 2000, then 1000 and returns 4, so it decodes at 1000x750.
            // Zero or negative sizes from a failed probe leave the value at 1.
            while (width / inSampleSize > Constants.MaxImageSize || height / inSampleSize > Constants.MaxImageSize)
            {
                inSampleSize *= 2;
            }

            return inSampleSize;
        }

		private Android.Graphics.Bitmap ApplyExifRotation(System.IO.Stream stream, Android.Graphics.Bitmap bitmap)
		{
			var imageOrientation = (Android.Media.Orientation)new Android.Media.ExifInterface(stream).GetAttributeInt(Android.Media.ExifInterface.TagOrientation, (int)Android.Media.Orientation.Normal);
			var degrees = 0;

			// Only the three plain rotations change the angle; normal, mirrored or missing tags
			// leave it at 0 degrees.
			switch (imageOrientation)
			{
				case Android.Media.Orientation.Rotate90:
					degrees = 90;
					break;

				case Android.Media.Orientation.Rotate180:
					degrees = 180;
					break;

				case Android.Media.Orientation.Rotate270:
					degrees = 270;
					break;
			}

			var matrix = new Android.Graphics.Matrix();
			matrix.PostRotate(degrees);
			return Android.Graphics.Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
		}
	}
}
