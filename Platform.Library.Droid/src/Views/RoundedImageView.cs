/*
 * An ImageView that draws its image clipped to a circle, or to a rounded rectangle once Radius is
 * set, over a filled background shape, with an optional stroked border and an elevation shadow.
 * OnSizeChanged works out the border rectangle, the image rectangle and the circle radius. OnDraw
 * then fills the background, paints the image through a BitmapShader placed by the shader matrix,
 * and finally strokes the border. The clipped path needs a mutable bitmap; otherwise the base
 * ImageView draws the image unclipped over the background. ShadowOutlineProvider holds the same
 * border rectangle instance, so the shadow follows the same bounds.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Platform.Library.Droid.Effects;
using System;
using ZendaLio.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

namespace Platform.Library.Droid.Views
{
    public sealed class RoundedImageView : ImageView
    {
        /// <summary>
        /// Pixel format used for bitmaps rendered from drawables that are not BitmapDrawables.
        /// </summary>
        private static Bitmap.Config BITMAP_CONFIG = Bitmap.Config.Argb8888;
        private static ImageView.ScaleType SCALE_TYPE = ImageView.ScaleType.CenterCrop;

        /// <summary>
        /// A ColorDrawable is rendered into a 2×2 bitmap, since a solid colour needs no more pixels
        /// than that.
        /// </summary>
        private static int COLORDRAWABLE_DIMENSION = 2;
        private static int DEFAULT_IMAGE_ALPHA = 255;

        /// <summary>
        /// _borderRect is the outer shape the border is stroked on; _drawableRect is the area,
        /// inset by the border, where the background and image are drawn.
        /// </summary>
        private RectF _drawableRect = new RectF();
        private RectF _borderRect = new RectF();

        private Paint _bitmapPaint = new Paint();
        private Paint _borderPaint = new Paint();
        private Paint _backgroundPaint = new Paint();

        private Matrix _shaderMatrix = new Matrix();

        /// <summary>
        /// Null means circle mode. Any value set through Radius switches to rounded-rectangle mode,
        /// and the setter cannot set it back to null.
        /// </summary>
        private float? _manualRadius;
        private float _radius;
        private int _imageAlpha = DEFAULT_IMAGE_ALPHA;
        /// <summary>
        /// A canvas over the current mutable bitmap, used to redraw the drawable into it; it is
        /// null when the bitmap is missing or immutable.
        /// </summary>
        private Canvas _bitmapCanvas;
        private bool _hasShadow;

        public bool HasBorder { get; set; } = true;
        public Color BorderColor { get; set; } = Color.White;
        public Color BackgroundColor { get; set; } = Styles.SoftBackgroundColor.ToAndroid();
        public float BorderWidth { get; set; } = 4f;

        public RoundedImageView(Context context) : base(context)
        {
            this.Init();
        }

        private void Init()
        {
            this.SetScaleType(SCALE_TYPE);

            // These initial border values are applied again on every draw, so later changes to
            // BorderColor or BorderWidth still take effect.
            _borderPaint.SetStyle(Paint.Style.Stroke);
            _borderPaint.AntiAlias = true;
            _borderPaint.Color = BorderColor;
            _borderPaint.StrokeWidth = BorderWidth;

            _backgroundPaint.SetStyle(Paint.Style.Fill);
            _backgroundPaint.AntiAlias = true;

            _bitmapPaint.AntiAlias = true;
            _bitmapPaint.Dither = true;
            _bitmapPaint.FilterBitmap = true;
            _bitmapPaint.Alpha = _imageAlpha;
        }

        public float Radius
        {
            get => _manualRadius ?? _radius;
            set => this._manualRadius = value;
        }

        /// <summary>
        /// The outline provider gets the _borderRect instance itself, so the shadow follows later
        /// resizes. Turning the shadow off removes the outline and restores the default elevation.
        /// </summary>
        public bool HasShadow
        {
            get => this._hasShadow;
            set
            {
                _hasShadow = value;
                if (_hasShadow)
                {
                    OutlineProvider = new ShadowOutlineProvider(_borderRect);
                    Elevation = (float)Styles.ShadowElevation;
                }
                else
                {
                    OutlineProvider = null;
                    Elevation = (float)Styles.DefaultElevation;
                }
            }
        }

        private bool IsCircleImageView => !_manualRadius.HasValue;

        /// <summary>
        /// Also prepares the bitmap canvas and shader matrix for the new bitmap.
        /// </summary>
        public override void SetImageBitmap(Bitmap bm)
        {
            base.SetImageBitmap(bm);
            InitiailiseBitmapCanvas(bm);
        }

        /// <summary>
        /// In circle mode the bounds are a square of the shorter side, centred in the padded area.
        /// For example, a 200×100 view with no padding gives (50, 0, 150, 100). In rounded mode the
        /// bounds fill the whole padded area.
        /// </summary>
        private RectF CalculateBounds()
        {
            int availableWidth = this.Width - this.PaddingLeft - this.PaddingRight;
            int availableHeight = this.Height - this.PaddingTop - this.PaddingBottom;

            int sideLength = Math.Min(availableWidth, availableHeight);

            int width = IsCircleImageView ? sideLength : availableWidth;
            int height = IsCircleImageView ? sideLength : availableHeight;

            float left = this.PaddingLeft + (availableWidth - width) / 2f;
            float top = this.PaddingTop + (availableHeight - height) / 2f;

            return new RectF(left, top, left + width, top + height);
        }

        /// <summary>
        /// A BitmapDrawable returns its own bitmap. Any other drawable is rendered into a new
        /// bitmap at its intrinsic size. If creating that bitmap fails, for example because the
        /// drawable has no intrinsic size, the method returns null and OnDraw falls back to the
        /// base drawing.
        /// </summary>
        private Bitmap GetBitmapFromDrawable(Drawable drawable)
        {
            if (drawable == null)
            {
                return null;
            }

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

        /// <summary>
        /// A mutable bitmap gets a canvas and a fresh shader matrix. Otherwise both the canvas and
        /// the paint's shader are cleared.
        /// </summary>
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

        /// <summary>
        /// Scales the bitmap to cover _drawableRect and centres it, cropping whichever side
        /// overflows. For a 400×200 bitmap in a 100×100 rectangle: 400×100 &gt; 100×200, so the
        /// scale is 100/200 = 0.5 and dx is (100 − 200) × 0.5 = −50. The scaled 200×100 image is
        /// therefore shifted 50 pixels left, which centres it.
        /// </summary>
        private void UpdateShaderMatrix(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return;
            }

            float scale;
            float dx = 0, dy = 0;

            // Resets the matrix to identity before the new scale is applied.
            _shaderMatrix.Set(null);

            int bitmapHeight = bitmap.Height;
            int bitmapWidth = bitmap.Width;

            if (bitmapWidth * _drawableRect.Height() > _drawableRect.Width() * bitmapHeight)
            {
                scale = _drawableRect.Height() / bitmapHeight;
                dx = (_drawableRect.Width() - bitmapWidth * scale) * 0.5f;
            }
            else
            {
                scale = _drawableRect.Width() / bitmapWidth;
                dy = (_drawableRect.Height() - bitmapHeight * scale) * 0.5f;
            }

            _shaderMatrix.SetScale(scale, scale);
            // Adding 0.5 and truncating rounds the offset to whole pixels; the rectangle's left
            // and top then move the image into the padded area.
            _shaderMatrix.PostTranslate((int)(dx + 0.5f) + _drawableRect.Left, (int)(dy + 0.5f) + _drawableRect.Top);
        }

        protected override void OnDraw(Canvas canvas)
        {
            try
            {
                if (this.HasShadow && ShadowColorEffect.Apply)
                {
                    var androidShadowColor = Styles.ShadowColor.ToAndroid();
                    this.SetOutlineAmbientShadowColor(androidShadowColor);
                    this.SetOutlineSpotShadowColor(androidShadowColor);
                }

                // The drawable is converted to a bitmap again on every draw, so changes to the
                // drawable show up immediately.
                Bitmap bitmap = GetBitmapFromDrawable(Drawable);

                _backgroundPaint.Color = BackgroundColor;

                if (this.IsCircleImageView)
                {
                    // The background shape is drawn first, so it shows through transparent parts
                    // of the image and also behind the base ImageView fallback.
                    canvas.DrawCircle(_drawableRect.CenterX(), _drawableRect.CenterY(), Radius, _backgroundPaint);
                }
                else
                {
                    canvas.DrawRoundRect(_drawableRect, Radius, Radius, _backgroundPaint);
                }

                // If no bitmap is available or bitmap is not mutable then we cannot do the rounded image stuff with it
                // Therefore call the base OnDraw instead
                if (bitmap == null || !bitmap.IsMutable)
                {
                    base.OnDraw(canvas);
                }
                else
                {
                    // Re-created on each draw so the shader matrix matches the current
                    // _drawableRect.
                    InitiailiseBitmapCanvas(bitmap);

                    var drawable = this.Drawable;
                    // Renders the current drawable into the bitmap at the bitmap's full size
                    // before the bitmap is used as the shader source.
                    drawable.SetBounds(0, 0, _bitmapCanvas.Width, _bitmapCanvas.Height);
                    drawable.Draw(_bitmapCanvas);

                    // Clamp repeats the edge pixels wherever the shape extends past the scaled
                    // bitmap.
                    var bitmapShader = new BitmapShader(bitmap, Shader.TileMode.Clamp, Shader.TileMode.Clamp);
                    bitmapShader.SetLocalMatrix(_shaderMatrix);

                    _bitmapPaint.SetShader(bitmapShader);

                    if (this.IsCircleImageView)
                    {
                        canvas.DrawCircle(_drawableRect.CenterX(), _drawableRect.CenterY(), Radius, _bitmapPaint);
                    }
                    else
                    {
                        canvas.DrawRoundRect(_drawableRect, Radius, Radius, _bitmapPaint);
                    }
                }

                if (BorderWidth > 0f && HasBorder)
                {
                    _borderPaint.Color = BorderColor;
                    _borderPaint.StrokeWidth = BorderWidth;

                    if (this.IsCircleImageView)
                    {
                        // The radius is shrunk by half the stroke so the stroke stays inside the
                        // border rectangle. A 100×100 rectangle with a 4-pixel border gives a
                        // radius of 48.
                        float borderRadius = Math.Min((_borderRect.Height() - BorderWidth) / 2f, (_borderRect.Width() - BorderWidth) / 2f);
                        canvas.DrawCircle(_borderRect.CenterX(), _borderRect.CenterY(), borderRadius, _borderPaint);
                    }
                    else
                    {
                        // The rounded border uses the whole view, inset by half the stroke, rather
                        // than _borderRect. A 200-wide view with a 4-pixel border spans 2 to 198.
                        // The corner radius is Radius minus 4.
                        float halfStroke = BorderWidth/2f;
                        var rx = Radius - 4f;
                        canvas.DrawRoundRect( new RectF(halfStroke, halfStroke, Width - halfStroke, Height - halfStroke), rx, rx, _borderPaint);
                    }
                }
            }
            catch (Exception)
            {
            
            }
        }

        /// <summary>
        /// Runs only on size changes, so changes to the border settings alter these rectangles only
        /// at the next resize. The image area is inset by one pixel less than the border width on
        /// each side. A 100×100 border rectangle with a 4-pixel border gives a 94×94 image area and
        /// a circle radius of 47.
        /// </summary>
        private void UpdateDimensions()
        {
            _borderRect.Set(CalculateBounds());
            _drawableRect.Set(_borderRect);

            if (this.BorderWidth > 0f && this.HasBorder)
            {
                _drawableRect.Inset(this.BorderWidth - 1f, this.BorderWidth - 1f);
            }

            _radius = Math.Min(_drawableRect.Height() / 2f, _drawableRect.Width() / 2f);
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            UpdateDimensions();
        }
    }
}
