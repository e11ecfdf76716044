// Stands in for Mono.Android (Android.Views, Android.Widget, Android.Util, Android.Graphics,
// Android.Locations, Android.Hardware): the types that the bindings and the app name; there is
// no JVM here, and no screen: views keep what is set on them and nothing draws them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views {
	// A view keeps what the app sets on it; nothing draws it, and no layout pass measures it.
	public partial class View : Java.Lang.Object {
		public View (Context context)
		{
			Context = context;
		}

		protected View (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public Context Context { get; }

		public ViewGroup.LayoutParams LayoutParameters { get; set; }

		public Drawable Background { get; set; }

		public Color BackgroundColor { get; private set; }

		/// <summary>
		/// Height here is whatever is assigned, 0 until then, while Android's Height is read-only
		/// and set by layout.
		/// </summary>
		public int Height { get; set; }

		public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver ();

		// No window insets here (no system bars or cutouts).
		public WindowInsets RootWindowInsets => null;

		public void SetBackgroundColor (Color color)
		{
			BackgroundColor = color;
		}

		public void SetPadding (int left, int top, int right, int bottom)
		{
			(PaddingLeft, PaddingTop, PaddingRight, PaddingBottom) = (left, top, right, bottom);
		}

		// The whole screen is visible: no keyboard or system bars cover it.
		public void GetWindowVisibleDisplayFrame (Rect outRect)
		{
			var metrics = Android.Content.Res.Resources.System.DisplayMetrics;
			outRect.Set (0, 0, metrics.WidthPixels, metrics.HeightPixels);
		}

		public interface IOnClickListener : IJavaObject {
			void OnClick (View v);
		}
	}

	public partial class ViewGroup : View {
		readonly List<View> children = new List<View> ();

		public ViewGroup (Context context) : base (context) {}
		protected ViewGroup (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public int ChildCount => children.Count;

		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;

		public virtual void AddView (View child)
		{
			children.Add (child);
			// A child that already has a parent is added again here, unlike Android, which throws
			// IllegalStateException.
			child.Parent = this;
		}

		public class LayoutParams : Java.Lang.Object {
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }

			public int Height { get; set; }
		}
	}

	public sealed partial class ViewTreeObserver : Java.Lang.Object {
		readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener> ();

		/// <summary>
		/// Listeners are only stored here and nothing ever calls OnGlobalLayout, unlike Android,
		/// which calls them after layout passes.
		/// </summary>
		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener listener) => listeners.Add (listener);

		public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener victim) => listeners.Remove (victim);

		public interface IOnGlobalLayoutListener : IJavaObject {
			void OnGlobalLayout ();
		}
	}

	public sealed class WindowInsets : Java.Lang.Object {
		public DisplayCutout DisplayCutout => null;
	}

	public sealed class DisplayCutout : Java.Lang.Object {
		public int SafeInsetBottom => 0;
		public int SafeInsetTop => 0;
	}

	[Flags]
	public enum GravityFlags {
		NoGravity = 0,
		Top = 48,
		Bottom = 80,
		Center = 17,
		CenterVertical = 16,
		Left = 3,
		Start = 8388611,
		Right = 5,
		End = 8388613,
	}

	[Flags]
	public enum WindowManagerFlags {
		Fullscreen = 0x400,
		ForceNotFullscreen = 0x800,
		KeepScreenOn = 0x80,
		TranslucentStatus = 0x4000000,
		DrawsSystemBarBackgrounds = unchecked ((int) 0x80000000),
	}

	public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams {
		public WindowManagerLayoutParams () : base (MatchParent, MatchParent) {}

		public WindowManagerFlags Flags { get; set; }
	}

	// The activity's window: its decor view, with the content frame (android.R.id.content) in
	// it, and flags.
	public partial class Window : Java.Lang.Object {
		public Window (Context context)
		{
			DecorView = new FrameLayoutView (context);
			((ViewGroup) DecorView).AddView (new Android.Widget.FrameLayout (context) { Id = Android.Resource.Id.Content });
		}

		public View DecorView { get; }

		public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams ();

		public void AddFlags (WindowManagerFlags flags) => Attributes.Flags |= flags;

		public void ClearFlags (WindowManagerFlags flags) => Attributes.Flags &= ~flags;

		sealed class FrameLayoutView : ViewGroup {
			public FrameLayoutView (Context context) : base (context) {}
		}
	}

	public enum SurfaceOrientation {
		Rotation0 = 0,
		Rotation90 = 1,
		Rotation180 = 2,
		Rotation270 = 3,
	}

	public enum DisplayState {
		Unknown = 0,
		Off = 1,
		On = 2,
	}

	// The host's one screen: on, upright.
	public class Display : Java.Lang.Object {
		public DisplayState State => DisplayState.On;

		public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
	}

	public interface IWindowManager : IJavaObject {
		Display DefaultDisplay { get; }
	}

	public sealed class WindowManager : Java.Lang.Object, IWindowManager {
		public Display DefaultDisplay { get; } = new Display ();
	}
}

namespace Android.Widget {
	public enum Orientation {
		Horizontal = 0,
		Vertical = 1,
	}

	public class LinearLayout : Android.Views.ViewGroup {
		public LinearLayout (Context context) : base (context) {}
		protected LinearLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public Orientation Orientation { get; set; }

		public new class LayoutParams : Android.Views.ViewGroup.MarginLayoutParams {
			public LayoutParams (int width, int height) : base (width, height) {}

			public Android.Views.GravityFlags Gravity { get; set; }
		}
	}

	public partial class FrameLayout : Android.Views.ViewGroup {
		public FrameLayout (Context context) : base (context) {}
		protected FrameLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public partial class TextView : Android.Views.View {
		public TextView (Context context) : base (context) {}
		protected TextView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		string text = string.Empty;

		// As on Android, the text is never null: an empty view, or one set to null, gives "".
		public string Text {
			get => text;
			set => text = value ?? string.Empty;
		}

		public string Hint { get; set; }

		public Android.Views.GravityFlags Gravity { get; set; }

		public Color TextColor { get; private set; }

		public void SetTextColor (Color color)
		{
			TextColor = color;
		}
	}

	public partial class EditText : TextView {
		public EditText (Context context) : base (context) {}
		protected EditText (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public class Button : TextView {
		public Button (Context context) : base (context) {}
		protected Button (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public partial class ImageView : Android.Views.View {
		public ImageView (Context context) : base (context) {}
		protected ImageView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public Drawable Drawable { get; private set; }

		public virtual void SetImageDrawable (Drawable drawable)
		{
			Drawable = drawable;
		}
	}

	public class ImageButton : ImageView {
		public ImageButton (Context context) : base (context) {}
		protected ImageButton (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public class RemoteViews : Java.Lang.Object {
		public RemoteViews (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Android.Util {
	public interface IAttributeSet : IJavaObject {
	}

	public class DisplayMetrics : Java.Lang.Object {
		public float Density { get; set; }
		public int HeightPixels { get; set; }
		public int WidthPixels { get; set; }
		public float Xdpi { get; set; }
		public float Ydpi { get; set; }
	}

	public enum LogPriority {
		Verbose = 2,
		Debug = 3,
		Info = 4,
		Warn = 5,
		Error = 6,
		Assert = 7,
	}

	// Logcat: the trace listeners hear it (the host's screen is standard output).
	public static class Log {
		public static int WriteLine (LogPriority priority, string tag, string msg)
		{
			System.Diagnostics.Trace.WriteLine ($"{priority} {tag}: {msg}");
			// This always returns 0, unlike Android, which returns the number of bytes written.
			return 0;
		}

		public static int Info (string tag, string msg) => WriteLine (LogPriority.Info, tag, msg);
	}
}

namespace Android.Graphics {
	// A colour as Android passes it: an ARGB int.
	public partial struct Color {
		readonly int argb;

		public Color (int argb)
		{
			this.argb = argb;
		}

		public Color (int r, int g, int b, int a) : this ((a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff)) {}

		public static Color Black => new Color (unchecked ((int) 0xff000000));

		public static Color White => new Color (-1);

		public byte A => (byte) (argb >> 24);
		public byte R => (byte) (argb >> 16);
		public byte G => (byte) (argb >> 8);
		public byte B => (byte) argb;

		public int ToArgb () => argb;

		public static implicit operator int (Color color) => color.argb;
	}

	public sealed partial class Rect : Java.Lang.Object {
		public int Left, Top, Right, Bottom;

		public void Set (int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}

	// Text measured with a font that has every glyph: each character is half an em wide.
	public partial class Paint : Java.Lang.Object {
		public float TextSize { get; set; } = 12;

		public bool HasGlyph (string text) => !string.IsNullOrEmpty (text);

		public float MeasureText (string text) => (text?.Length ?? 0) * TextSize / 2;
	}

	public class ColorFilter : Java.Lang.Object {
	}

	public class PorterDuffColorFilter : ColorFilter {
		public PorterDuffColorFilter (Color color, PorterDuff.Mode mode)
		{
			Color = color;
			Mode = mode;
		}

		public Color Color { get; }

		public PorterDuff.Mode Mode { get; }
	}

	public class PorterDuff : Java.Lang.Object {
		public enum Mode {
			SrcAtop,
			SrcIn,
			Multiply,
		}
	}

	// An image's size and pixel format; nothing decodes pixels here.
	public sealed partial class Bitmap : Java.Lang.Object {
		internal Bitmap (int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; }

		public int Height { get; }

		public sealed class Config : Java.Lang.Object {
			public static Config Argb8888 { get; } = new Config ();
			public static Config Rgb565 { get; } = new Config ();
		}
	}

	public static partial class BitmapFactory {
		public sealed partial class Options : Java.Lang.Object {
			public Bitmap.Config InPreferredConfig { get; set; }
		}

		// No image decoder here: a bitmap has no pixels, so none is made (as for data that isn't an
		// image).
		public static System.Threading.Tasks.Task<Bitmap> DecodeByteArrayAsync (byte [] data, int offset, int length, Options opts)
			=> System.Threading.Tasks.Task.FromResult<Bitmap> (null);
	}
}

namespace Android.Graphics.Drawables {
	public partial class Drawable : Java.Lang.Object {
		public ColorFilter ColorFilter { get; private set; }

		// Each drawable here holds its own state already.
		public Drawable Mutate () => this;

		public void SetColorFilter (ColorFilter colorFilter)
		{
			ColorFilter = colorFilter;
		}
	}
}

namespace Android.Hardware.Display {
	public class DisplayManager : Java.Lang.Object {
		readonly Android.Views.Display [] displays = { new Android.Views.Display () };

		public Android.Views.Display [] GetDisplays () => displays;
	}
}

namespace Android.Hardware {
	// The bindings import this namespace and use nothing from it.
	static class NamespaceMarker {
	}
}

namespace Android.Animation {
	// The code imports this namespace and uses nothing from it.
	static class NamespaceMarker {
	}
}

namespace Android.Locations {
	public class Location : Java.Lang.Object {
		public Location (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}
