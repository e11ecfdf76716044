// Stands in for Mono.Android (Android.Views: window attach, touch and layout events, the soft input
// mode, IME actions): what the renderers override and listen to. The host attaches no renderer to
// a window and nothing is touched or laid out, so the events are kept and never raised here.
using System;
using Android.Graphics;

namespace Android.Views {
	[Flags]
	public enum SoftInput {
		StateUnchanged = 1,
		AdjustResize = 16,
	}

	public enum MotionEventActions {
		Down = 0,
		Pointer2Down = 261,
		Pointer2Up = 262,
	}

	public enum MeasureSpecMode {
		Unspecified = 0,
		Exactly = 1073741824,
		AtMost = -2147483648,
	}

	public partial class WindowManagerLayoutParams {
		public SoftInput SoftInputMode { get; set; }
	}

	public partial class Window {
		public void SetSoftInputMode (SoftInput mode) => Attributes.SoftInputMode = mode;
	}

	public partial class View {
		public float TranslationZ { get; set; }
		public float RotationX { get; set; }

		public event EventHandler<TouchEventArgs> Touch;

		public event EventHandler<LayoutChangeEventArgs> LayoutChange;

		protected virtual void OnAttachedToWindow () {}

		protected virtual void OnDetachedFromWindow () {}

		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec) {}

		public class TouchEventArgs : EventArgs {
			public TouchEventArgs (bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }

			public MotionEvent Event { get; }
		}

		public class LayoutChangeEventArgs : EventArgs {
		}
	}

	public partial class ViewGroup {
		public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;

		public virtual void OnViewAdded (View child) => ChildViewAdded?.Invoke (this, new ChildViewAddedEventArgs (this, child));

		protected virtual bool DrawChild (Canvas canvas, View child, long drawingTime) => false;

		public virtual void OnNestedScroll (View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed) {}

		public class ChildViewAddedEventArgs : EventArgs {
			public ChildViewAddedEventArgs (View parent, View child)
			{
				Parent = parent;
				Child = child;
			}

			public View Parent { get; }

			public View Child { get; }
		}
	}
}

namespace Android.Views.InputMethods {
	public enum ImeAction {
		ImeNull = 0,
		Search = 3,
		Send = 4,
		Next = 5,
		Done = 6,
	}
}

namespace Android.Views {
	public partial class View {
		public virtual void Draw (Canvas canvas) => OnDraw (canvas);
	}
}

namespace Android.Widget {
	public partial class ImageView {
		// The app's drawables are blank placeholders here: a resource id shows a blank drawable.
		public virtual void SetImageResource (int resId) => SetImageDrawable (new Android.Graphics.Drawables.Drawable ());
	}
}

namespace AndroidX.Collection {
	// The code imports this namespace and uses nothing from it.
	static class NamespaceMarker {
	}
}

namespace Android.Views {
	public sealed partial class ViewTreeObserver {
		// No layout pass runs here, so it is never raised.
		public event EventHandler GlobalLayout;
	}
}

namespace Android.Views {
	public sealed partial class MotionEvent {
		public MotionEvent (MotionEventActions action, float x, float y)
		{
			Action = action;
			X = x;
			Y = y;
		}

		public MotionEventActions Action { get; }

		float X, Y;

		public float GetX () => X;

		public float GetY () => Y;
	}

	public partial class View {
		// The view's bounds in its parent: it is laid out at the origin here.
		public void GetHitRect (Rect outRect) => outRect.Set (0, 0, Width, Height);
	}
}

namespace Android.Graphics {
	public sealed partial class Rect {
		public bool Contains (int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
	}
}

namespace Android.Graphics.Drawables {
	public partial class Drawable {
		public void SetColorFilter (Color color, PorterDuff.Mode mode) => SetColorFilter (new PorterDuffColorFilter (color, mode));
	}
}

namespace Android.Views {
	public partial class View {
		public interface IOnFocusChangeListener : Android.Runtime.IJavaObject {
			void OnFocusChange (View v, bool hasFocus);
		}

		public class FocusChangeEventArgs : EventArgs {
			public FocusChangeEventArgs (bool hasFocus)
			{
				HasFocus = hasFocus;
			}

			public bool HasFocus { get; }
		}
	}
}
