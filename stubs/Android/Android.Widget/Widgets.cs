// Stands in for Mono.Android (Android.Widget): the layouts, images and text that the renderers
// build. Nothing is drawn or laid out here: the views keep what is set on them.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Widget {
	public enum LayoutRules {
		AlignParentRight = 11,
		AlignParentBottom = 12,
		CenterInParent = 13,
	}

	public class RelativeLayout : Android.Views.ViewGroup {
		public RelativeLayout (Context context) : base (context) {}

		public new class LayoutParams : Android.Views.ViewGroup.MarginLayoutParams {
			public LayoutParams (int width, int height) : base (width, height) {}
			public LayoutParams (Android.Views.ViewGroup.LayoutParams source) : base (source) {}

			public System.Collections.Generic.List<LayoutRules> Rules { get; } = new System.Collections.Generic.List<LayoutRules> ();

			public void AddRule (LayoutRules verb) => Rules.Add (verb);
		}
	}

	public partial class ImageView {
		public ScaleType ImageScaleType { get; private set; }

		public void SetScaleType (ScaleType scaleType) => ImageScaleType = scaleType;

		public virtual void SetImageBitmap (Bitmap bm) => SetImageDrawable (bm == null ? null : new BitmapDrawable (Context.Resources, bm));

		public sealed class ScaleType : Java.Lang.Object {
			ScaleType () {}

			public static ScaleType CenterCrop { get; } = new ScaleType ();
			public static ScaleType FitCenter { get; } = new ScaleType ();
			public static ScaleType FitXy { get; } = new ScaleType ();
		}
	}

	public partial class TextView {
		public Typeface Typeface { get; set; }

		/// <summary>
		/// The style is ignored here, so Typeface is tf itself; Android applies the bold or italic
		/// style to it.
		/// </summary>
		public void SetTypeface (Typeface tf, TypefaceStyle style) => Typeface = tf;
	}
}
