/*
 * Builds image URLs sized to the current device screen. Screen width in points is multiplied by
 * pixel density, optionally scaled down for the layout, and passed to ImageUrl.ToFitView with a
 * cap along the image's main dimension. Each URL builder returns null when the image or its Url is
 * missing. GetRatioBasedDimensions separately shrinks raw dimensions so the longer side stays
 * within the cap, keeping the aspect ratio.
 */
using Flurl;
using System;
using System.Drawing;
using ZendaLio.Portable;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Extensions
{
    public static class IDeviceInfoServiceExtensions
    {
        /// <summary>
        /// Keeps the dimension type from MaxDimension but replaces its value with
        /// Constants.MaxImageSize; returns null when MaxDimension gives none.
        /// </summary>
        private static Dimension GetMaxImageSize(Image image)
        {
            var maxDimension = image.MaxDimension();
            if (maxDimension == null)
            {
                return null;
            }

            return new Dimension
            {
                DimensionType = maxDimension.DimensionType,
                Value = Constants.MaxImageSize
            };
        }

        /// <summary>
        /// Uses the pixel screen size directly; for example a 1080-pixel-wide screen with
        /// divisionFactor 2 requests width 540.
        /// </summary>
        public static ImageUrl GetUrlWithScreenSize(this IDeviceInfoService deviceInfoService, ImageUrl url, int divisionFactor = 1)
        {
            var screenDimensions = deviceInfoService.DeviceScreenSizeInPixels();
            var screenWidth = screenDimensions.Width / divisionFactor;

            return url.Width((int)screenWidth);
        }

        public static string GetSizedUrlForLayout(this IDeviceInfoService deviceInfoService, Image image, LayoutType itemLayout)
        {
            var url = image?.Url;

            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            // Points times density gives pixels, for example 375 × 3 = 1125.
            var screenWidthInPixel = deviceInfoService.DeviceScreenSize().Width * deviceInfoService.PixelDensity();

            var requestedImageWidth = screenWidthInPixel;

            var imageUrl = new ImageUrl(url);

            // Layouts not listed keep the full screen width. At 1125 pixels the one-third layouts
            // request 375 and the half-width ones request 562 after the int cast truncates 562.5.
            switch (itemLayout)
            {
                case LayoutType.SmallList:
                case LayoutType.Gallery:
                case LayoutType.Headline:
                    requestedImageWidth = screenWidthInPixel / 3;
                    break;
                case LayoutType.MediumList:
                case LayoutType.TwoColumnList:
                case LayoutType.SmallMag:
                case LayoutType.MiniPolaroid:
                    requestedImageWidth = screenWidthInPixel / 2;
                    break;
            }
            imageUrl.ToFitView((int)requestedImageWidth, image, GetMaxImageSize(image));

            return imageUrl.ToString();
        }

        public static string GetSizedUrlForDeviceWidth(this IDeviceInfoService deviceInfoService, Image image)
        {
            var url = image?.Url;

            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            var screenWidthInPixel = deviceInfoService.DeviceScreenSize().Width * deviceInfoService.PixelDensity();

            var imageUrl = new ImageUrl(url);

            var maxImgSize = GetMaxImageSize(image);
            imageUrl.ToFitView((int)screenWidthInPixel, image, maxImgSize);

            return imageUrl.ToString();
        }

        public static string GetSizedUrlForContact(this IDeviceInfoService deviceInfoService, Image image)
        {
            var url = image?.Url;

            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            // Contacts use half the screen width in pixels.
            var screenWidthInPixel = deviceInfoService.DeviceScreenSize().Width * deviceInfoService.PixelDensity() / 2;

            var imageUrl = new ImageUrl(url);

            var maxImgSize = GetMaxImageSize(image);
            imageUrl.ToFitView((int)screenWidthInPixel, image, maxImgSize);

            return imageUrl.ToString();
        }

        public static string GetSizedUrlForImageView(this IDeviceInfoService deviceInfoService, Image image)
        {
            string url = image?.Url;

            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            // Removing existing size, width and height parameters keeps stale sizing in the source
            // URL from conflicting with the new fit.
            var urlBuilder = new Url(url)
                .SetQueryParam("size", null, NullValueHandling.Remove)
                .SetQueryParam("width", null, NullValueHandling.Remove)
                .SetQueryParam("height", null, NullValueHandling.Remove);

            // The cap is applied along the longer side; a square image gets Height.
            var maxImgSize = new Dimension
            {
                Value = Constants.MaxImageSize,
                DimensionType = (image.Width > image.Height) ? DimensionType.Width : DimensionType.Height
            };


            // Requested width is the pixel screen width times the pinch-pan maximum scale, rounded
            // up so zooming to that scale still has enough pixels, at full quality.
            return new ImageUrl(urlBuilder)
                .AtQuality(100)
                .ToFitView((int)Math.Ceiling(deviceInfoService.DeviceScreenSize().Width * deviceInfoService.PixelDensity() * Constants.PinchPanMaxScale), image, maxImgSize)
                .ToString();
        }

        /// <summary>
        /// A zero width or height is returned unchanged, avoiding a divide by zero. Ties go to
        /// Width. Only a side larger than the cap triggers scaling; for a 4000 × 2000 image the
        /// result is (cap, cap × 0.5), truncated to int.
        /// </summary>
        public static (int maxWith, int maxHeight) GetRatioBasedDimensions(this IDeviceInfoService deviceInfoService, int oldWidth, int oldHeight)
        {
            if (oldWidth == 0 || oldHeight == 0)
            {
                return (oldWidth, oldHeight);
            }

            var maxImageSize = new Dimension
            {
                Value = Constants.MaxImageSize,
                DimensionType = (oldHeight > oldWidth) ? DimensionType.Height : DimensionType.Width
            };

            switch (maxImageSize.DimensionType)
            {
                case DimensionType.Height when Constants.MaxImageSize < oldHeight:
                    double widthAspectRatioH = oldWidth / (double)oldHeight;
                    return ((int)(Constants.MaxImageSize * widthAspectRatioH), Constants.MaxImageSize);

                case DimensionType.Width when Constants.MaxImageSize < oldWidth:
                    double heightAspectRatioW = oldHeight / (double)oldWidth;
                    var maxImageSizeHeight = (int)(Constants.MaxImageSize * heightAspectRatioW);
                    return (Constants.MaxImageSize, maxImageSizeHeight);

                default:
                    return (oldWidth, oldHeight);
            }
        }
    }
}
