// Stands in for Mono.Android (Android.Graphics.Drawables: gradient, shape and ripple drawables;
// Android.Content.Res.ColorStateList): the drawables keep the colours, corners and strokes that
// the app sets; nothing draws them.
using Android.Graphics.Drawables.Shapes;

namespace Android.Graphics.Drawables {
	public enum ShapeType {
		Rectangle = 0,
		Oval = 1,
		Line = 2,
		Ring = 3,
	}

	public class GradientDrawable : Drawable {
		public GradientDrawable () {}

		public GradientDrawable (Orientation orientation, int [] colors)
		{
			GradientOrientation = orientation;
			Colors = colors;
		}

		public Orientation GradientOrientation { get; }

		public int [] Colors { get; private set; }

		public float CornerRadius { get; private set; }

		public int StrokeWidth { get; private set; }

		public Color StrokeColor { get; private set; }

		public ShapeType Shape { get; private set; }

		public void SetColor (int argb) => Colors = new [] { argb, argb };

		public void SetCornerRadius (float radius) => CornerRadius = radius;

		public void SetStroke (int width, Color color)
		{
			StrokeWidth = width;
			StrokeColor = color;
		}

		public void SetShape (ShapeType shape) => Shape = shape;

		public sealed class Orientation : Java.Lang.Object {
			Orientation () {}

			public static Orientation TopBottom { get; } = new Orientation ();
			public static Orientation RightLeft { get; } = new Orientation ();
		}
	}

	public class ShapeDrawable : Drawable {
		int intrinsicWidth = -1, intrinsicHeight = -1;

		public ShapeDrawable (Shape s)
		{
			Shape = s;
		}

		public Shape Shape { get; }

		public override int IntrinsicWidth => intrinsicWidth;

		public override int IntrinsicHeight => intrinsicHeight;

		public void SetIntrinsicWidth (int width) => intrinsicWidth = width;

		public void SetIntrinsicHeight (int height) => intrinsicHeight = height;
	}

	public class RippleDrawable : Drawable {
		public RippleDrawable (Android.Content.Res.ColorStateList color, Drawable content, Drawable mask)
		{
			Color = color;
			Content = content;
			Mask = mask;
		}

		public Android.Content.Res.ColorStateList Color { get; }

		public Drawable Content { get; }

		public Drawable Mask { get; }
	}
}

namespace Android.Graphics.Drawables.Shapes {
	public abstract class Shape : Java.Lang.Object {
	}

	public class RectShape : Shape {
	}

	public class OvalShape : RectShape {
	}
}

namespace Android.Content.Res {
	// The colour for each set of view states: the first set that the view's states match.
	public class ColorStateList : Java.Lang.Object {
		readonly int [] [] states;
		readonly int [] colors;

		public ColorStateList (int [] [] states, int [] colors)
		{
			this.states = states;
			this.colors = colors;
		}

		/// <summary>
		/// Always the first colour here; Android takes the colour of a later empty state set (one
		/// that matches any view) when there is one, and gives red rather than 0 when there are no
		/// colours.
		/// </summary>
		public int DefaultColor => colors.Length > 0 ? colors [0] : 0;

		public static ColorStateList ValueOf (Android.Graphics.Color color) => new ColorStateList (new [] { new int [0] }, new int [] { color });

	}
}
