// Stands in for Mono.Android (Android.Graphics: paths, clipping, outlines, bitmap recycling, the
// adaptive icon drawable). Nothing draws here: the shapes keep what is set on them.
using System.Collections.Generic;
using Android.Graphics.Drawables;

namespace Android.Graphics {
	public class Path : Java.Lang.Object {
		public List<(float X, float Y, float Radius)> Circles { get; } = new List<(float, float, float)> ();

		public void AddCircle (float x, float y, float radius, Direction dir) => Circles.Add ((x, y, radius));

		public sealed class Direction : Java.Lang.Object {
			Direction () {}

			public static Direction Cw { get; } = new Direction ();
			public static Direction Ccw { get; } = new Direction ();
		}
	}

	public partial class Canvas {
		int saveCount = 1;

		/// <summary>
		/// Always true here; Android returns whether the clip that is left is non-empty.
		/// </summary>
		public bool ClipPath (Path path) => true;

		public void DrawPath (Path path, Paint paint) {}

		public void DrawColor (Color color) {}

		public int Save () => saveCount++;

		/// <summary>
		/// A restore with no save to match is ignored here, where Android throws
		/// IllegalStateException.
		/// </summary>
		public void Restore ()
		{
			if (saveCount > 1)
				saveCount--;
		}
	}

	public sealed partial class Outline {
		public bool IsOval { get; private set; }

		public void SetRect (int left, int top, int right, int bottom) => SetRoundRect (left, top, right, bottom, 0);

		public void SetRoundRect (int left, int top, int right, int bottom, float radius)
		{
			var rect = new Rect ();
			rect.Set (left, top, right, bottom);
			SetRoundRect (rect, radius);
			IsOval = false;
		}

		public void SetOval (int left, int top, int right, int bottom)
		{
			SetRoundRect (left, top, right, bottom, System.Math.Min (right - left, bottom - top) / 2f);
			IsOval = true;
		}
	}

	public sealed partial class Bitmap {
		public bool IsRecycled { get; private set; }

		// Four bytes a pixel (ARGB_8888).
		public int ByteCount => IsRecycled ? 0 : Width * Height * 4;

		public void Recycle () => IsRecycled = true;
	}

	public partial struct Color {
		public static Color LightGray => new Color (unchecked ((int) 0xffcccccc));
		public static Color Gray => new Color (unchecked ((int) 0xff888888));
		public static Color Blue => new Color (unchecked ((int) 0xff0000ff));
	}
}

namespace Android.Graphics.Drawables {
	public class AdaptiveIconDrawable : Drawable {
		public AdaptiveIconDrawable (Drawable backgroundDrawable, Drawable foregroundDrawable)
		{
			Background = backgroundDrawable;
			Foreground = foregroundDrawable;
		}

		public Drawable Background { get; }

		public Drawable Foreground { get; }
	}
}
