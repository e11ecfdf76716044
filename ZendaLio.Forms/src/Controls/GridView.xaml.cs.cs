/*
 * Converts point sizes to whole pixels and fits image URLs to one square grid cell.
 */
using System;
using ZendaLio.Portable;

namespace ZendaLio.Forms.Controls
{
    public partial class GridView
    {
        #region Public Methods

        public int GetScaledSize(float size)
            => Convert.ToInt32(_scalingService.PointsToPixels(size));

        public string GetImageUrlForViewDimensions(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return url;

            // Cell width in pixels: for example, 720 px from PointsToPixels with SpanCount 2 gives
            // 360, and the height is set equal to the width so the tiles stay square.
            var dynamicW = Convert.ToInt32((_scalingService.PointsToPixels((float)Width) / SpanCount));
            var dynamicH = dynamicW;
            var imageUrl = new ImageUrl(url).ToFitView(dynamicW, dynamicH, null, null);

            return imageUrl.ToString();
        }

        #endregion
    }
}
