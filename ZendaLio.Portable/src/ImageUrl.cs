/*
 * Builds image request addresses by adding resize query parameters to a source URL, through
 * chained calls that each return the same instance. A new instance starts with quality 70 and
 * upscaling off. Setting a parameter again replaces the earlier value, so the last call wins;
 * WithSize and Width both write width. ToFitView maps a view width to a size bucket and may swap
 * it for an explicit width or height limit. A null source turns every call into a no-op and makes
 * ToString return null.
 */
using System;
using Flurl;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable
{
    /// <summary>
    /// Convenience class for preparing image urls for requests
    /// </summary>
    public class ImageUrl
    {
        private Url _url;

        /// <summary>
        /// Constructor for image url
        /// </summary>
        /// <param name="url">source url</param>
        public ImageUrl(string url)
        {
            if (url == null)
            {
                _url = null;
                return;
            }
            _url = new Url(url);
            // The defaults are set right after parsing, so later calls can override quality or
            // upscaling.
            AtQuality(70)
                .WithUpscaling(false);
        }

        /// <summary>
        /// Sets width for image request
        /// </summary>
        public ImageUrl Width(int width)
        {
            _url?.SetQueryParam("width", width, NullValueHandling.Ignore);
            return this;
        }

        /// <summary>
        /// Sets height for image request
        /// </summary>
        public ImageUrl Height(int height)
        {
            _url?.SetQueryParam("height", height, NullValueHandling.Ignore);
            return this;
        }

        /// <summary>
        /// Sets quality for image request
        /// </summary>
        public ImageUrl AtQuality(int quality)
        {
            _url?.SetQueryParam("quality", quality, NullValueHandling.Ignore);
            return this;
        }

        /// <summary>
        /// Sets upscaling flag for image request.
        /// </summary>
        public ImageUrl WithUpscaling(bool upscale)
        {
            // The bool is written as text from ToString, so the query holds True or False with a
            // capital letter.
            _url?.SetQueryParam("upscale", upscale.ToString(), NullValueHandling.Ignore);
            return this;
        }

        /// <summary>
        /// Sets size for image request
        /// </summary>
        public ImageUrl WithSize(ImageSize? imageSize)
        {
            if (imageSize != null)
            {
                // The enum's underlying number becomes the width parameter. A null size leaves the
                // URL unchanged.
                _url?.SetQueryParam("width", ((int)imageSize.Value).ToString(), NullValueHandling.Ignore);
            }
            return this;
        }

        public ImageUrl ToFitView(int viewWidth, Models.Image image = null, Models.Dimension maxValue = null)
        {
            ImageSize? defaultImageSize = null;

            // Picks the first bucket whose upper bound covers the view width: 300 passes 160 and
            // 240 and lands on S. Widths above 1440 match nothing, so the size stays null and no
            // width is added.
            if (viewWidth <= 160)
            {
                //Thumbnail
                defaultImageSize = ImageSize.Thumbnail;
            }
            else if (viewWidth <= 240)
            {
                //XS
                defaultImageSize = ImageSize.XS;
            }
            else if (viewWidth <= 360)
            {
                //S
                defaultImageSize = ImageSize.S;
            }
            else if (viewWidth <= 540)
            {
                //M
                defaultImageSize = ImageSize.M;
            }
            else if (viewWidth <= 720)
            {
                //L
                defaultImageSize = ImageSize.L;
            }
            else if (viewWidth <= 1080)
            {
                //XL
                defaultImageSize = ImageSize.XL;
            }
            else if (viewWidth <= 1440)
            {
                //XXL
                defaultImageSize = ImageSize.XXL;
            }

            // Without the image width or a limit there is nothing to compare, so the bucket alone
            // decides.
            if (image == null || image.Width == null || maxValue == null)
            {
                return WithSize(defaultImageSize);
            }

            // Estimates the requested size. The width is the bucket's number, or the image's own
            // width when no bucket applied, and the height comes from the aspect ratio. For
            // example, a width of 400 with ratio 2 gives a height of 200.
            int? calculatedWidth = defaultImageSize == null ? image.Width : (int)defaultImageSize.Value;
            double? imageWidth = calculatedWidth;
            double? imageHeight = imageWidth / image.AspectRatio;

            Dimension overriddenMaxValue = null;

            // A limit applies only when the estimate exceeds it in the named dimension. A null
            // estimate compares false, so it never triggers a limit.
            if (maxValue.DimensionType == DimensionType.Width
                && imageWidth > maxValue.Value)
            {
                overriddenMaxValue = new Dimension
                {
                    DimensionType = DimensionType.Width,
                    Value = maxValue.Value
                };
            }

            if (maxValue.DimensionType == DimensionType.Height
                && imageHeight > maxValue.Value)
            {
                overriddenMaxValue = new Dimension
                {
                    DimensionType = DimensionType.Height,
                    Value = maxValue.Value
                };
            }

            // Within the limit, the bucket is used as usual.
            if (overriddenMaxValue == null)
            {
                return WithSize(defaultImageSize);
            }

            // An exceeded limit replaces the bucket, and the image is asked for at exactly the
            // limit. For example, a width limit of 250 with an estimate of 400 requests width=250
            // and no bucket width.
            switch (overriddenMaxValue.DimensionType)
            {
                case DimensionType.Width:
                    return Width(Convert.ToInt32(overriddenMaxValue.Value));
                case DimensionType.Height:
                    return Height(Convert.ToInt32(overriddenMaxValue.Value));
                default:
                    return WithSize(defaultImageSize);
            }
        }

        /// <summary>
        /// Fits image into view width
        /// </summary>
        /// <param name="maxValue">Indicates that this field will be overridden if the image does not wrap within the fixed height</param>
        public ImageUrl ToFitView(int viewWidth, int viewHeight, Models.Image image = null, Models.Dimension maxValue = null)
        {
            return ToFitView(viewWidth, image, maxValue);
        }

        /// <summary>
        /// Returns full url with parameters
        /// </summary>
        public override string ToString()
        {
            // Returns null when built from a null source.
            return _url?.ToString();
        }
    }
}
