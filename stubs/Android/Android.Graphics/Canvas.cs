// Stands in for Mono.Android (Android.Graphics): canvases, paints, shaders, typefaces and the
// shapes that the views draw with. Nothing is drawn here (no screen): a canvas takes the calls and
// changes no pixels. Matrices and rectangles do their arithmetic.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Android.Graphics {
	public partial struct Color {
		public static Color Transparent => new Color (0);
	}

	public partial class Canvas : Java.Lang.Object {
		public Canvas (Bitmap bitmap)
		{
			Width = bitmap.Width;
			Height = bitmap.Height;
		}

		public int Width { get; }

		public int Height { get; }

		public void DrawCircle (float cx, float cy, float radius, Paint paint) {}

		public void DrawRoundRect (RectF rect, float rx, float ry, Paint paint) {}
	}

	public partial class Paint {
		public bool AntiAlias { get; set; }
		public bool Dither { get; set; }
		public bool FilterBitmap { get; set; }
		public int Alpha { get; set; } = 255;
		public Color Color { get; set; }
		public float StrokeWidth { get; set; }
		public Style PaintStyle { get; private set; }
		public Shader Shader { get; private set; }

		public void SetStyle (Style style) => PaintStyle = style;

		public Shader SetShader (Shader shader) => Shader = shader;

		public enum Style {
			Fill,
			Stroke,
			FillAndStroke,
		}
	}

	public class Shader : Java.Lang.Object {
		public Matrix LocalMatrix { get; private set; }

		public void SetLocalMatrix (Matrix localM) => LocalMatrix = localM;

		public enum TileMode {
			Clamp,
			Repeat,
			Mirror,
		}
	}

	public class BitmapShader : Shader {
		public BitmapShader (Bitmap bitmap, TileMode tileX, TileMode tileY) {}
	}

	// A 3×3 affine matrix, as Android's: [scaleX skewX transX; skewY scaleY transY; 0 0 1].
	public class Matrix : Java.Lang.Object {
		float [] values = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

		// null sets the identity.
		public void Set (Matrix src) => values = src == null ? new float [] { 1, 0, 0, 0, 1, 0, 0, 0, 1 } : (float []) src.values.Clone ();

		public void GetValues (float [] v) => Array.Copy (values, v, 9);

		public void SetScale (float sx, float sy) => values = new float [] { sx, 0, 0, 0, sy, 0, 0, 0, 1 };

		// Scales about the pivot (px, py): the pivot stays where it is.
		public void SetScale (float sx, float sy, float px, float py) => values = new float [] { sx, 0, px - sx * px, 0, sy, py - sy * py, 0, 0, 1 };

		public bool PostTranslate (float dx, float dy) => PostConcat (new float [] { 1, 0, dx, 0, 1, dy, 0, 0, 1 });

		public bool PostRotate (float degrees)
		{
			var radians = degrees * Math.PI / 180;
			float cos = (float) Math.Cos (radians), sin = (float) Math.Sin (radians);
			return PostConcat (new float [] { cos, -sin, 0, sin, cos, 0, 0, 0, 1 });
		}

		// this = other × this
		bool PostConcat (float [] other)
		{
			var result = new float [9];
			for (int row = 0; row < 3; row++)
				for (int col = 0; col < 3; col++)
					for (int k = 0; k < 3; k++)
						result [row * 3 + col] += other [row * 3 + k] * values [k * 3 + col];
			values = result;
			return true;
		}
	}

	public sealed partial class Rect {
		public int Width () => Right - Left;

		public int Height () => Bottom - Top;
	}

	public class RectF : Java.Lang.Object {
		public float Left, Top, Right, Bottom;

		public RectF () {}

		public RectF (float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public float Width () => Right - Left;

		public float Height () => Bottom - Top;

		public float CenterX () => (Left + Right) / 2;

		public float CenterY () => (Top + Bottom) / 2;

		public void Set (RectF src) => (Left, Top, Right, Bottom) = (src.Left, src.Top, src.Right, src.Bottom);

		public void Inset (float dx, float dy) => (Left, Top, Right, Bottom) = (Left + dx, Top + dy, Right - dx, Bottom - dy);

		// The smallest whole-pixel rectangle that holds this one.
		public void RoundOut (Rect dst) => dst.Set ((int) Math.Floor (Left), (int) Math.Floor (Top), (int) Math.Ceiling (Right), (int) Math.Ceiling (Bottom));
	}

	// The shape that a view's shadow follows.
	public sealed partial class Outline : Java.Lang.Object {
		public Rect Rect { get; private set; }

		public float Radius { get; private set; }

		/// <summary>
		/// Keeps the caller's Rect object, where Android copies its sides, so a later change to
		/// that Rect shows in this outline.
		/// </summary>
		public void SetRoundRect (Rect rect, float radius)
		{
			Rect = rect;
			Radius = radius;
		}
	}

	public enum TypefaceStyle {
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldItalic = 3,
	}

	// A font, by the asset file that it was made from.
	public class Typeface : Java.Lang.Object {
		Typeface (string path)
		{
			Path = path;
		}

		public string Path { get; }

		/// <summary>
		/// No asset is read: a missing file still gives a Typeface, where Android throws.
		/// </summary>
		public static Typeface CreateFromAsset (Android.Content.Res.AssetManager mgr, string path) => new Typeface (path);
	}

	public sealed partial class Bitmap {
		public bool IsMutable { get; private set; }

		/// <summary>
		/// The config is ignored: every bitmap counts four bytes a pixel (ByteCount), where Android
		/// gives RGB_565 two.
		/// </summary>
		public static Bitmap CreateBitmap (int width, int height, Config config)
		{
			if (width <= 0 || height <= 0)
				throw new Java.Lang.IllegalArgumentException ("width and height must be > 0");
			return new Bitmap (width, height) { IsMutable = true };
		}

		// A copy of the area, through the matrix: a turn of 90° or 270° swaps its sides.
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			var v = new float [9];
			(m ?? new Matrix ()).GetValues (v);
			var w = Math.Abs (v [0] * width + v [1] * height);
			var h = Math.Abs (v [3] * width + v [4] * height);
			return new Bitmap ((int) Math.Round (w), (int) Math.Round (h));
		}
	}

	public static partial class BitmapFactory {
		public sealed partial class Options {
			public bool InMutable { get; set; }
			public int InSampleSize { get; set; }
			public bool InJustDecodeBounds { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
		}

		// No image decoder here (as DecodeByteArrayAsync): no bitmap and no bounds are read.
		public static Bitmap DecodeStream (Stream stream, Rect outPadding, Options opts) => null;

		public static Task<Bitmap> DecodeStreamAsync (Stream stream, Rect outPadding, Options opts) => Task.FromResult<Bitmap> (null);
	}
}

namespace Android.Graphics.Drawables {
	public partial class Drawable {
		public virtual int IntrinsicWidth => -1;

		public virtual int IntrinsicHeight => -1;

		public Rect Bounds { get; } = new Rect ();

		public void SetBounds (int left, int top, int right, int bottom) => Bounds.Set (left, top, right, bottom);

		// Nothing is drawn here.
		public virtual void Draw (Canvas canvas) {}
	}

	public class BitmapDrawable : Drawable {
		public BitmapDrawable (Android.Content.Res.Resources res, Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public Bitmap Bitmap { get; }

		public override int IntrinsicWidth => Bitmap?.Width ?? -1;

		public override int IntrinsicHeight => Bitmap?.Height ?? -1;
	}

	public class ColorDrawable : Drawable {
		public ColorDrawable (Color color)
		{
			Color = color;
		}

		public Color Color { get; set; }
	}
}

namespace Android.Util {
	public sealed class Size : Java.Lang.Object {
		public Size (int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; }

		public int Height { get; }
	}
}
