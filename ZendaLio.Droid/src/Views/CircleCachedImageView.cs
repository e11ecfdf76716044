/*
 * Draws its image as a circle on a filled background circle with a white ring, sized to the
 * largest square that fits inside the padding. OnSizeChanged computes the ring and image
 * rectangles. OnDraw turns the current drawable into a bitmap. If that bitmap is mutable, OnDraw
 * paints it through a BitmapShader whose matrix center-crops it into the image rectangle;
 * otherwise it falls back to normal ImageView drawing. The ring is drawn in both cases.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using ZendaLio.Forms.Views;
using ZendaLio.Portable.Services;
using Xamarin.Forms.Platform.Android;

namespace ZendaLio.Droid.Views
{
    class CircleCachedImageView : CachedImageView
    {
        #region Fields

        private static Bitmap.Config BITMAP_CONFIG = Bitmap.Config.Argb8888;
        /// <summary>
        /// ColorDrawables have no intrinsic size, so they are rendered into a 2×2 bitmap that the
        /// clamping shader scales up.
        /// </summary>
        private static int COLORDRAWABLE_DIMENSION = 2;
        private static ScaleType SCALE_TYPE = ScaleType.CenterCrop;
        private static int DEFAULT_IMAGE_ALPHA = 255;
        private Canvas _bitmapCanvas;
        private RectF _drawableRect = new RectF();
        private RectF _borderRect = new RectF();
        private Paint _bitmapPaint = new Paint();
        private Paint _borderPaint = new Paint();
        private Paint _circleBackgroundPaint = new Paint();
        private Matrix _shaderMatrix = new Matrix();
        /// <summary>
        /// Stroke width in pixels. The image circle is inset by one less than this, so it sits one
        /// pixel under the ring.
        /// </summary>
        private float _borderWidth = 4;
        private Color _borderColor = Color.White;
        private Color _circleBackgroundColor = Styles.SoftBackgroundColor.ToAndroid();
        private int _imageAlpha = DEFAULT_IMAGE_ALPHA;

        #endregion

        #region Initialization

        public CircleCachedImageView(Context context) : base(context)
        {
            Init();
        }

        private void Init()
        {
            SetScaleType(SCALE_TYPE);
            _borderPaint.SetStyle(Paint.Style.Stroke);
            _borderPaint.AntiAlias = true;
            _borderPaint.Color = _borderColor;
            _borderPaint.StrokeWidth = _borderWidth;

            _circleBackgroundPaint.SetStyle(Paint.Style.Fill);
            _circleBackgroundPaint.AntiAlias = true;
            _circleBackgroundPaint.Color = _circleBackgroundColor;

            _bitmapPaint.AntiAlias = true;
            _bitmapPaint.Dither = true;
            _bitmapPaint.FilterBitmap = true;
            _bitmapPaint.Alpha = _imageAlpha;
        }

        public override void SetImageBitmap(Bitmap bm)
        {
            // Bitmaps set directly also prepare the drawing canvas and the shader matrix.
            base.SetImageBitmap(bm);
            InitiailiseBitmapCanvas(bm);
        }

        #endregion

        #region Drawing

        private RectF CalculateBounds()
        {
            int availableWidth = Width - PaddingLeft - PaddingRight;
            int availableHeight = Height - PaddingTop - PaddingBottom;

            // For example, a 200×120 view with padding of 10 on each side gives a 180×100 area, a
            // side of 100, and the square (50,10)–(150,110).
            int sideLength = Math.Min(availableWidth, availableHeight);

            float left = PaddingLeft + (availableWidth - sideLength) / 2f;
            float top = PaddingTop + (availableHeight - sideLength) / 2f;

            return new RectF(left, top, left + sideLength, top + sideLength);
        }

        private Bitmap GetBitmapFromDrawable(Drawable drawable)
        {
            if (drawable == null)
            {
                return null;
            }

            // A bitmap drawable hands back its own bitmap, so its mutability depends on how it was
            // decoded. Other drawables are rendered into a new bitmap, which is mutable.
            if (drawable is BitmapDrawable)
            {
                return ((BitmapDrawable)drawable).Bitmap;
            }

            try
            {
                Bitmap bitmap;

                if (drawable is ColorDrawable)
                {
                    bitmap = Bitmap.CreateBitmap(COLORDRAWABLE_DIMENSION, COLORDRAWABLE_DIMENSION, BITMAP_CONFIG);
                }
                else
                {
                    // Drawables without an intrinsic size report -1 here. Bitmap creation then
                    // fails, the catch returns null, and the view uses plain ImageView drawing.
                    bitmap = Bitmap.CreateBitmap(drawable.IntrinsicWidth, drawable.IntrinsicHeight, BITMAP_CONFIG);
                }
                var canvas = new Canvas(bitmap);

                drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
                drawable.Draw(canvas);

                return bitmap;
            }
            catch
            {
                return null;
            }
        }

        private void InitiailiseBitmapCanvas(Bitmap bitmap)
        {
            if (bitmap != null && bitmap.IsMutable)
            {
                _bitmapCanvas = new Canvas(bitmap);
                UpdateShaderMatrix(bitmap);
            }
            else
            {
                _bitmapCanvas = null;
                _bitmapPaint.SetShader(null);
            }
        }

        private void UpdateShaderMatrix(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return;
            }

            float scale;
            float dx = 0;
            float dy = 0;

            _shaderMatrix.Set(null);

            int bitmapHeight = bitmap.Height;
            int bitmapWidth = bitmap.Width;

            // Compares aspect ratios without dividing. A relatively wider bitmap is scaled to fill
            // the height and centered horizontally; otherwise it is scaled to fill the width and
            // centered vertically.
            if (bitmapWidth * _drawableRect.Height() > _drawableRect.Width() * bitmapHeight)
            {
                scale = _drawableRect.Height() / (float)bitmapHeight;
                dx = (_drawableRect.Width() - bitmapWidth * scale) * 0.5f;
            }
            else
            {
                scale = _drawableRect.Width() / (float)bitmapWidth;
                dy = (_drawableRect.Height() - bitmapHeight * scale) * 0.5f;
            }

            _shaderMatrix.SetScale(scale, scale);
            // For example, a 200×100 bitmap in a 94×94 rectangle gives a scale of 0.94, a scaled
            // width of 188 and dx of -47. Adding 0.5 gives -46.5, which truncates to -46, and then
            // the rectangle's left and top are added.
            _shaderMatrix.PostTranslate((int)(dx + 0.5f) + _drawableRect.Left, (int)(dy + 0.5f) + _drawableRect.Top);
        }

        protected override void OnDraw(Canvas canvas)
        {
            try
            {
                var bitmap = GetBitmapFromDrawable(Drawable);
                if (bitmap == null || !bitmap.IsMutable)
                {
                    base.OnDraw(canvas);
                }
                else
                {
                    // Uses half the shorter side of the inset image rectangle. Both rectangles
                    // stay empty until OnSizeChanged has run, so until then the image circle has
                    // zero radius.
                    var radius = Math.Min(_drawableRect.Height() / 2, _drawableRect.Width() / 2);

                    if (_circleBackgroundColor != Color.Transparent)
                    {
                        canvas.DrawCircle(_drawableRect.CenterX(), _drawableRect.CenterY(), radius, _circleBackgroundPaint);
                    }

                    // Rebuilds the canvas and shader matrix on every draw, then draws the drawable
                    // into the bitmap behind _bitmapCanvas before that bitmap becomes the shader
                    // source.
                    InitiailiseBitmapCanvas(bitmap);
                    var drawable = Drawable;
                    drawable.SetBounds(0, 0, _bitmapCanvas.Width, _bitmapCanvas.Height);
                    drawable.Draw(_bitmapCanvas);

                    var bitmapShader = new BitmapShader(bitmap, Shader.TileMode.Clamp, Shader.TileMode.Clamp);
                    bitmapShader.SetLocalMatrix(_shaderMatrix);

                    _bitmapPaint.SetShader(bitmapShader);
                    canvas.DrawCircle(_drawableRect.CenterX(), _drawableRect.CenterY(), radius, _bitmapPaint);
                }
                if (_borderWidth > 0)
                {
                    // The radius shrinks by half the stroke so the stroke stays inside the ring
                    // rectangle. A side of 100 and a width of 4 give a radius of 48, painting from
                    // 46 to 50.
                    var radius = Math.Min(_borderRect.Height() / 2 - _borderWidth / 2, _borderRect.Width() / 2 - _borderWidth / 2);
                    canvas.DrawCircle(_borderRect.CenterX(), _borderRect.CenterY(), radius, _borderPaint);
                }
            }
            catch
            {
            }
        }

        private void UpdateDimensions()
        {
            _borderRect.Set(CalculateBounds());
            _drawableRect.Set(_borderRect);

            if (_borderWidth > 0)
            {
                // For example, a 100-pixel square with a border width of 4 is inset by 3 on each
                // side, leaving 94.
                _drawableRect.Inset(_borderWidth - 1.0f, _borderWidth - 1.0f);
            }
        }

        #endregion

        #region Events

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            // The bounds depend on the view size and padding, so they are recomputed on every size
            // change.
            UpdateDimensions();
        }

        #endregion
    }
}
