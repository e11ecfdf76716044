/*
 * Decides whether an image view should reload for a new source by comparing the current source
 * with the target, first by runtime type and then by Uri or file name.
 */
using System;
using Xamarin.Forms;

namespace ZendaLio.Forms.Extensions
{
    public static class ImageSourceExentsions
    {
        public static bool ShouldUpdateImageView(this ImageSource imageViewSource, ImageSource targetSource)
        {
            if (imageViewSource == null)
            {
                return true;
            }

            // If we're updating to a different type of image, go ahead and load it.
            if (imageViewSource.GetType() != targetSource.GetType())
            {
                return true;
            }

            // From here on both sources share a type; Uri sources reload only when their Uri
            // strings differ.
            if (imageViewSource is UriImageSource uriImageSource)
            {
                if (targetSource is UriImageSource targetUriImageSource && uriImageSource.Uri.ToString() != targetUriImageSource.Uri.ToString())
                {
                    return true;
                }
            }

            // File sources reload only when their file names differ; any other matching type, such
            // as two stream sources, falls through to false.
            if (imageViewSource is FileImageSource fileImageSource)
            {
                if (targetSource is FileImageSource targetFileImageSource)
                {
                    if (fileImageSource?.File != targetFileImageSource.File)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
