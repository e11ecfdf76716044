// Stands in for Mono.Android (Android.Views: the view properties, measuring and child layout
// parameters that the renderers set and read). Nothing is laid out here: a view measures as the
// size it was given, and keeps what is set on it.
using System;
using Android.Animation;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views {
	public partial class View {
		public Android.Content.Res.Resources Resources => Context?.Resources;

		public bool Clickable { get; set; }

		public bool Enabled { get; set; } = true;

		public bool Focusable { get; set; }

		public bool FocusableInTouchMode { get; set; }

		public string ContentDescription { get; set; }

		public Drawable Foreground { get; set; }

		public Android.Content.Res.ColorStateList ForegroundTintList { get; set; }

		public StateListAnimator StateListAnimator { get; set; }

		public int MinimumWidth { get; private set; }

		public int MinimumHeight { get; private set; }

		public int MeasuredWidth { get; private set; }

		public int MeasuredHeight { get; private set; }

		public bool WillNotDraw { get; private set; }

		public View FindViewById (int id) => FindView (id);

		public void SetBackground (Drawable background) => Background = background;

		public void SetElevation (float elevation) => Elevation = elevation;

		public void SetMinimumWidth (int minWidth) => MinimumWidth = minWidth;

		public void SetMinimumHeight (int minHeight) => MinimumHeight = minHeight;

		public void SetWillNotDraw (bool willNotDraw) => WillNotDraw = willNotDraw;

		/// <summary>
		/// Empty in this stub, where Android schedules a new layout pass.
		/// </summary>
		public void RequestLayout () {}

		// The measure spec's size is the size (no layout pass asks for less).
		public void Measure (int widthMeasureSpec, int heightMeasureSpec) => OnMeasure (widthMeasureSpec, heightMeasureSpec);

		protected void SetMeasuredDimension (int measuredWidth, int measuredHeight)
		{
			MeasuredWidth = measuredWidth;
			MeasuredHeight = measuredHeight;
		}
	}

	public partial class ViewGroup {
		public void AddView (View child, LayoutParams @params)
		{
			child.LayoutParameters = @params;
			AddView (child);
		}

		/// <summary>
		/// Wraps the size in plain ViewGroup.LayoutParams here; Android starts from the group's
		/// default layout params, such as FrameLayout's own type.
		/// </summary>
		public void AddView (View child, int width, int height) => AddView (child, new LayoutParams (width, height));

		public class MarginLayoutParams : LayoutParams {
			public MarginLayoutParams (int width, int height) : base (width, height) {}

			/// <summary>
			/// A null source gives WrapContent sizes here, where Android throws.
			/// </summary>
			public MarginLayoutParams (LayoutParams source) : base (source?.Width ?? WrapContent, source?.Height ?? WrapContent)
			{
				if (source is MarginLayoutParams margins)
					SetMargins (margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin);
			}

			public int LeftMargin { get; set; }

			public int TopMargin { get; set; }

			public int RightMargin { get; set; }

			public int BottomMargin { get; set; }

			public void SetMargins (int left, int top, int right, int bottom)
				=> (LeftMargin, TopMargin, RightMargin, BottomMargin) = (left, top, right, bottom);
		}
	}
}

namespace Android.Animation {
	public class StateListAnimator : Java.Lang.Object {
	}
}
