// Stands in for Mono.Android (Android.Views): what the renderers set on views, the view tree that
// they find views in, and the layout inflater. There is no screen: nothing is measured or drawn,
// and no layouts are packed (no aapt here), so nothing is inflated.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views {
	public enum ViewStates {
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public enum LayoutInDisplayCutoutMode {
		Default = 0,
		ShortEdges = 1,
		Never = 2,
	}

	public interface IViewParent : IJavaObject {
		IViewParent Parent { get; }

		void RequestDisallowInterceptTouchEvent (bool disallowIntercept);
	}

	public partial class View {
		public int Id { get; set; }

		public int Width { get; set; }

		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }

		public ViewStates Visibility { get; set; }

		public float Elevation { get; set; }

		public ViewOutlineProvider OutlineProvider { get; set; }

		public IViewParent Parent { get; internal set; }

		// The top of the tree that this view is in.
		public View RootView => Parent is View parent ? parent.RootView : this;

		// No touches here: nothing clicks.
		public event EventHandler Click { add {} remove {} }

		// This view, or the first view under it, with the id.
		public T FindViewById<T> (int id) where T : View => FindView (id) as T;

		internal virtual View FindView (int id) => Id == id ? this : null;

		// Nothing is drawn here.
		public void Invalidate () {}

		public void SetOutlineAmbientShadowColor (int color) {}

		public void SetOutlineSpotShadowColor (int color) {}

		public virtual bool OnTouchEvent (MotionEvent e) => false;

		// Nothing scrolls here.
		public void StopNestedScroll () {}

		protected virtual void OnDraw (Canvas canvas) {}

		protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh) {}
	}

	public partial class ViewGroup : IViewParent {
		// Nothing is touched here.
		public virtual void RequestDisallowInterceptTouchEvent (bool disallowIntercept) {}

		public void RemoveView (View view)
		{
			if (children.Remove (view))
				view.Parent = null;
		}

		internal override View FindView (int id)
		{
			if (Id == id)
				return this;
			foreach (var child in children) {
				var found = child.FindView (id);
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public partial class WindowManagerLayoutParams {
		public LayoutInDisplayCutoutMode LayoutInDisplayCutoutMode { get; set; }
	}

	public partial class Window {
		public int StatusBarColor { get; set; }

		public void SetStatusBarColor (Color color) => StatusBarColor = color;

		public void AddContentView (View view, ViewGroup.LayoutParams @params)
		{
			view.LayoutParameters = @params;
			((ViewGroup) DecorView).AddView (view);
		}
	}

	public abstract class ViewOutlineProvider : Java.Lang.Object {
		public abstract void GetOutline (View view, Outline outline);
	}

	public sealed partial class MotionEvent : Java.Lang.Object {
	}

	// No layouts are packed here: nothing is inflated.
	public class LayoutInflater : Java.Lang.Object {
		LayoutInflater () {}

		public static LayoutInflater From (Context context) => new LayoutInflater ();

		public View Inflate (int resource, ViewGroup root, bool attachToRoot) => null;
	}
}
