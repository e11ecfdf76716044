/*
 * Builds an Android Matrix that reshapes video drawn in a view into one of many scaling modes. The
 * factors are relative to a picture stretched over the whole view, so FIT_XY is the identity. The
 * view and video sizes are fixed at construction. getScaleMatrix sends each ScalableType to a
 * helper that computes per-axis scale factors. The helper passes them with a PivotPoint to
 * getMatrix, which turns the pivot into view coordinates for Matrix.SetScale.
 */
using Android.Graphics;
using Android.Util;
using Java.Lang;

namespace Platform.Library.Droid
{
    public class VideoScaleManager
    {
        /// <summary>
        /// Pixel sizes are set only by the constructor, so a change of view or video size needs a
        /// new instance. A zero width or height makes the float divisions below give infinite or
        /// NaN factors rather than throw.
        /// </summary>
        private Size mViewSize;
        private Size mVideoSize;

        /// <summary>
        /// The point of the view that stays fixed while scaling: a corner, an edge midpoint or the
        /// centre.
        /// </summary>
        public enum PivotPoint
        {
            LEFT_TOP,
            LEFT_CENTER,
            LEFT_BOTTOM,

            CENTER_TOP,
            CENTER,
            CENTER_BOTTOM,

            RIGHT_TOP,
            RIGHT_CENTER,
            RIGHT_BOTTOM
        }

        /// <summary>
        /// NONE, four FIT modes, nine pivots at native size, nine CROP pivots, and three INSIDE
        /// modes that choose between native size and fit.
        /// </summary>
        public enum ScalableType
        {
            NONE, FIT_XY, FIT_START, FIT_CENTER, FIT_END,

            LEFT_TOP,
            LEFT_CENTER,
            LEFT_BOTTOM,

            CENTER_TOP,
            CENTER,
            CENTER_BOTTOM,

            RIGHT_TOP,
            RIGHT_CENTER,
            RIGHT_BOTTOM,

            LEFT_TOP_CROP,
            LEFT_CENTER_CROP,
            LEFT_BOTTOM_CROP,

            CENTER_TOP_CROP,
            CENTER_CROP,
            CENTER_BOTTOM_CROP,

            RIGHT_TOP_CROP,
            RIGHT_CENTER_CROP,
            RIGHT_BOTTOM_CROP,

            START_INSIDE,
            CENTER_INSIDE,
            END_INSIDE
        }

        public VideoScaleManager(Size viewSize, Size videoSize)
        {
            this.mViewSize = viewSize;
            this.mVideoSize = videoSize;
        }

        /// <summary>
        /// Each named value has its own case. Only a value cast from an integer outside the enum
        /// reaches the null at the end.
        /// </summary>
        public Matrix getScaleMatrix(VideoScaleManager.ScalableType scalableType)
        {
            switch (scalableType)
            {
                case VideoScaleManager.ScalableType.NONE:
                    {
                        return getNoScale();
                    }

                case VideoScaleManager.ScalableType.FIT_XY:
                    {
                        return fitXY();
                    }

                case VideoScaleManager.ScalableType.FIT_CENTER:
                    {
                        return fitCenter();
                    }

                case VideoScaleManager.ScalableType.FIT_START:
                    {
                        return fitStart();
                    }

                case VideoScaleManager.ScalableType.FIT_END:
                    {
                        return fitEnd();
                    }

                case VideoScaleManager.ScalableType.LEFT_TOP:
                    {
                        return getOriginalScale(VideoScaleManager.PivotPoint.LEFT_TOP);
                    }

                case VideoScaleManager.ScalableType.LEFT_CENTER:
                    {
                        return getOriginalScale(VideoScaleManager.PivotPoint.LEFT_CENTER);
                    }

                case VideoScaleManager.ScalableType.LEFT_BOTTOM:
                    {
                        return getOriginalScale(VideoScaleManager.PivotPoint.LEFT_BOTTOM);
                    }

                case VideoScaleManager.ScalableType.CENTER_TOP:
                    {
                        return getOriginalScale(VideoScaleManager.PivotPoint.CENTER_TOP);
                    }

                case VideoScaleManager.ScalableType.CENTER:
                    {
                        return getOriginalScale(VideoScaleManager.PivotPoint.CENTER);
                    }

                case VideoScaleManager.ScalableType.CENTER_BOTTOM:
                    {
                        return getOriginalScale(VideoScaleManager.PivotPoint.CENTER_BOTTOM);
                    }

                case VideoScaleManager.ScalableType.RIGHT_TOP:
                    {
                        return getOriginalScale(VideoScaleManager.PivotPoint.RIGHT_TOP);
                    }

                case VideoScaleManager.ScalableType.RIGHT_CENTER:
                    {
                        return getOriginalScale(VideoScaleManager.PivotPoint.RIGHT_CENTER);
                    }

                case VideoScaleManager.ScalableType.RIGHT_BOTTOM:
                    {
                        return getOriginalScale(VideoScaleManager.PivotPoint.RIGHT_BOTTOM);
                    }

                case VideoScaleManager.ScalableType.LEFT_TOP_CROP:
                    {
                        return getCropScale(VideoScaleManager.PivotPoint.LEFT_TOP);
                    }

                case VideoScaleManager.ScalableType.LEFT_CENTER_CROP:
                    {
                        return getCropScale(VideoScaleManager.PivotPoint.LEFT_CENTER);
                    }

                case VideoScaleManager.ScalableType.LEFT_BOTTOM_CROP:
                    {
                        return getCropScale(VideoScaleManager.PivotPoint.LEFT_BOTTOM);
                    }

                case VideoScaleManager.ScalableType.CENTER_TOP_CROP:
                    {
                        return getCropScale(VideoScaleManager.PivotPoint.CENTER_TOP);
                    }

                case VideoScaleManager.ScalableType.CENTER_CROP:
                    {
                        return getCropScale(VideoScaleManager.PivotPoint.CENTER);
                    }

                case VideoScaleManager.ScalableType.CENTER_BOTTOM_CROP:
                    {
                        return getCropScale(VideoScaleManager.PivotPoint.CENTER_BOTTOM);
                    }

                case VideoScaleManager.ScalableType.RIGHT_TOP_CROP:
                    {
                        return getCropScale(VideoScaleManager.PivotPoint.RIGHT_TOP);
                    }

                case VideoScaleManager.ScalableType.RIGHT_CENTER_CROP:
                    {
                        return getCropScale(VideoScaleManager.PivotPoint.RIGHT_CENTER);
                    }

                case VideoScaleManager.ScalableType.RIGHT_BOTTOM_CROP:
                    {
                        return getCropScale(VideoScaleManager.PivotPoint.RIGHT_BOTTOM);
                    }

                case VideoScaleManager.ScalableType.START_INSIDE:
                    {
                        return startInside();
                    }

                case VideoScaleManager.ScalableType.CENTER_INSIDE:
                    {
                        return centerInside();
                    }

                case VideoScaleManager.ScalableType.END_INSIDE:
                    {
                        return endInside();
                    }
            }

            return null;
        }

        /// <summary>
        /// SetScale leaves (px, py) in place and scales distances from it. For example sx 0.5 about
        /// px 1000 moves x 0 to 500 and keeps x 1000 at 1000.
        /// </summary>
        private Matrix getMatrix(float sx, float sy, float px, float py)
        {
            Matrix matrix = new Matrix();
            matrix.SetScale(sx, sy, px, py);
            return matrix;
        }

        /// <summary>
        /// Pivot coordinates come from the view size, not the video size. Halves use float
        /// division, so an odd height of 501 gives a pivot of 250.5.
        /// </summary>
        private Matrix getMatrix(float sx, float sy, VideoScaleManager.PivotPoint pivotPoint)
        {
            switch (pivotPoint)
            {
                case VideoScaleManager.PivotPoint.LEFT_TOP:
                    {
                        return getMatrix(sx, sy, (float)0, (float)0);
                    }

                case VideoScaleManager.PivotPoint.LEFT_CENTER:
                    {
                        return getMatrix(sx, sy, (float)0, mViewSize.Height / (float)2);
                    }

                case VideoScaleManager.PivotPoint.LEFT_BOTTOM:
                    {
                        return getMatrix(sx, sy, (float)0, (float)mViewSize.Height);
                    }

                case VideoScaleManager.PivotPoint.CENTER_TOP:
                    {
                        return getMatrix(sx, sy, mViewSize.Width / (float)2, (float)0);
                    }

                case VideoScaleManager.PivotPoint.CENTER:
                    {
                        return getMatrix(sx, sy, mViewSize.Width / (float)2, mViewSize.Height / (float)2);
                    }

                case VideoScaleManager.PivotPoint.CENTER_BOTTOM:
                    {
                        return getMatrix(sx, sy, mViewSize.Width / (float)2, (float)mViewSize.Height);
                    }

                case VideoScaleManager.PivotPoint.RIGHT_TOP:
                    {
                        return getMatrix(sx, sy, (float)mViewSize.Width, (float)0);
                    }

                case VideoScaleManager.PivotPoint.RIGHT_CENTER:
                    {
                        return getMatrix(sx, sy, (float)mViewSize.Width, mViewSize.Height / (float)2);
                    }

                case VideoScaleManager.PivotPoint.RIGHT_BOTTOM:
                    {
                        return getMatrix(sx, sy, (float)mViewSize.Width, (float)mViewSize.Height);
                    }

                // Reached only with a value outside the enum, and it throws the Java
                // IllegalArgumentException.
                default:
                    {
                        throw new IllegalArgumentException("Illegal PivotPoint");
                    }
            }
        }

        /// <summary>
        /// Undoes the stretch so the video shows at its own pixel size from the top-left. With view
        /// 1000x500 and video 500x250 both factors are 0.5, shrinking the stretched picture back to
        /// 500x250. The result matches getOriginalScale with LEFT_TOP.
        /// </summary>
        private Matrix getNoScale()
        {
            float sx = (float)mVideoSize.Width / (float)mViewSize.Width;
            float sy = (float)mVideoSize.Height / (float)mViewSize.Height;
            return getMatrix(sx, sy, VideoScaleManager.PivotPoint.LEFT_TOP);
        }

        /// <summary>
        /// Scales both axes by the smaller view/video ratio, which keeps the whole frame visible
        /// with its aspect ratio. With view 1000x500 and video 500x500, sx 2 and sy 1 give min 1.
        /// The factors become 0.5 and 1, so the stretched 1000x500 picture becomes 500x500, a
        /// square letterboxed inside the view.
        /// </summary>
        private Matrix getFitScale(VideoScaleManager.PivotPoint pivotPoint)
        {
            float sx = (float)mViewSize.Width / (float)mVideoSize.Width;
            float sy = (float)mViewSize.Height / (float)mVideoSize.Height;
            float minScale = Math.Min(sx, sy);
            sx = minScale / sx;
            sy = minScale / sy;
            return getMatrix(sx, sy, pivotPoint);
        }

        /// <summary>
        /// The stretched picture is already fit-to-bounds, so no scaling is needed.
        /// </summary>
        private Matrix fitXY()
        {
            return getMatrix((float)1, (float)1, VideoScaleManager.PivotPoint.LEFT_TOP);
        }

        private Matrix fitStart()
        {
            // Pins the fitted picture to the top-left corner, leaving any empty band at the right
            // or bottom.
            return getFitScale(VideoScaleManager.PivotPoint.LEFT_TOP);
        }

        private Matrix fitCenter()
        {
            return getFitScale(VideoScaleManager.PivotPoint.CENTER);
        }

        private Matrix fitEnd()
        {
            // Pins the fitted picture to the bottom-right corner, leaving any empty band at the
            // left or top.
            return getFitScale(VideoScaleManager.PivotPoint.RIGHT_BOTTOM);
        }


        /// <summary>
        /// Same ratios as getNoScale with a chosen pivot. A video larger than the view comes out
        /// larger than the view: video 2000x1000 in view 1000x500 gives factors of 2, and the
        /// picture overflows around the pivot.
        /// </summary>
        private Matrix getOriginalScale(VideoScaleManager.PivotPoint pivotPoint)
        {
            float sx = (float)mVideoSize.Width / (float)mViewSize.Width;
            float sy = (float)mVideoSize.Height / (float)mViewSize.Height;
            return getMatrix(sx, sy, pivotPoint);
        }

        /// <summary>
        /// Scales both axes by the larger view/video ratio, so the picture covers the view and the
        /// overflow is cut off. With view 1000x500 and video 500x500 the max is 2, and the factors
        /// become 1 and 2. The picture becomes 1000x1000, and the pivot decides which 500 rows stay
        /// visible.
        /// </summary>
        private Matrix getCropScale(VideoScaleManager.PivotPoint pivotPoint)
        {
            float sx = (float)mViewSize.Width / (float)mVideoSize.Width;
            float sy = (float)mViewSize.Height / (float)mVideoSize.Height;
            float maxScale = Math.Max(sx, sy);
            sx = maxScale / sx;
            sy = maxScale / sy;
            return getMatrix(sx, sy, pivotPoint);
        }


        private Matrix startInside()
        {
            // Equal sizes count as fitting. In that case native size gives factors of 1, the same
            // result as fitting.
            if (mVideoSize.Width <= mViewSize.Width && mVideoSize.Height <= mViewSize.Height)
            {
                return getOriginalScale(VideoScaleManager.PivotPoint.LEFT_TOP);
            }

            return fitStart();
        }

        private Matrix centerInside()
        {
            // A video that fits in both dimensions stays at native size, centred. If either
            // dimension is too large, it shrinks to fit.
            if (mVideoSize.Width <= mViewSize.Width && mVideoSize.Height <= mViewSize.Height)
            {
                return getOriginalScale(VideoScaleManager.PivotPoint.CENTER);
            }

            return fitCenter();
        }

        private Matrix endInside()
        {
            // Same rule as startInside and centerInside, but pinned to the bottom-right corner.
            if (mVideoSize.Width <= mViewSize.Width && mVideoSize.Height <= mViewSize.Height)
            {
                return getOriginalScale(VideoScaleManager.PivotPoint.RIGHT_BOTTOM);
            }

            return fitEnd();
        }
    }
}
