// Stands in for Xamarin.AndroidX.AppCompat and Xamarin.AndroidX.Core (SwitchCompat, DrawableCompat,
// ViewCompat, ResourcesCompat): the switch's drawables and the tints and backgrounds set on views.
// Nothing draws them.
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace AndroidX.AppCompat.Widget {
	public class SwitchCompat : Android.Widget.Button {
		public SwitchCompat (Android.Content.Context context) : base (context) {}

		public Drawable ThumbDrawable { get; set; } = new Drawable ();

		public Drawable TrackDrawable { get; set; } = new Drawable ();
	}
}

namespace AndroidX.Core.Graphics.Drawable {
	public static class DrawableCompat {
		public static void SetTintList (Android.Graphics.Drawables.Drawable drawable, ColorStateList tint)
		{
			if (drawable != null)
				drawable.TintList = tint;
		}
	}
}

namespace AndroidX.Core.View {
	public static class ViewCompat {
		public static void SetBackground (Android.Views.View view, Drawable background) => view.Background = background;
	}
}

namespace AndroidX.Core.Content.Res {
	public static class ResourcesCompat {
		// The app's drawables are blank placeholders here: each id gives a blank drawable.
		public static Drawable GetDrawable (Resources res, int id, Java.Lang.Object theme) => new Drawable ();
	}
}

namespace Android.Graphics.Drawables {
	public partial class Drawable {
		public ColorStateList TintList { get; internal set; }
	}
}

namespace AndroidX.AppCompat.Widget {
	public partial class Toolbar {
		public int ContentInsetStart { get; private set; }

		public int ContentInsetEnd { get; private set; }

		public void SetContentInsetsAbsolute (int contentInsetLeft, int contentInsetRight)
			=> (ContentInsetStart, ContentInsetEnd) = (contentInsetLeft, contentInsetRight);
	}

	// A menu shown over its anchor: the host shows it (Showing) and chooses an item (Click) or
	// dismisses it, as a touch does.
	public class PopupMenu : Java.Lang.Object {
		public PopupMenu (Android.Content.Context context, Android.Views.View anchor)
		{
			Anchor = anchor;
		}

		public Android.Views.View Anchor { get; }

		public Android.Views.IMenu Menu { get; } = new Android.Views.Menu ();

		public int Gravity { get; set; }

		public bool IsShowing { get; private set; }

		public event System.EventHandler<MenuItemClickEventArgs> MenuItemClick;

		public event System.EventHandler<DismissEventArgs> DismissEvent;

		internal static System.Action<PopupMenu> Showing;

		public void Show ()
		{
			IsShowing = true;
			Showing?.Invoke (this);
		}

		// A chosen item is clicked, then the menu closes.
		internal void Click (Android.Views.IMenuItem item)
		{
			MenuItemClick?.Invoke (this, new MenuItemClickEventArgs (true, item));
			Dismiss ();
		}

		internal void Dismiss ()
		{
			IsShowing = false;
			DismissEvent?.Invoke (this, new DismissEventArgs ());
		}

		public class MenuItemClickEventArgs : System.EventArgs {
			public MenuItemClickEventArgs (bool handled, Android.Views.IMenuItem item)
			{
				Handled = handled;
				Item = item;
			}

			public bool Handled { get; set; }

			public Android.Views.IMenuItem Item { get; }
		}

		public class DismissEventArgs : System.EventArgs {
		}
	}
}

namespace AndroidX.AppCompat.Widget {
	// The app bar's title and menu. No menu resources are packed here, so inflating one adds no
	// item.
	public partial class Toolbar {
		public string Title { get; set; }

		public Android.Views.IMenu Menu { get; } = new Android.Views.Menu ();

		public event System.EventHandler<MenuItemClickEventArgs> MenuItemClick;

		public void InflateMenu (int resId) {}

		public class MenuItemClickEventArgs : PopupMenu.MenuItemClickEventArgs {
			public MenuItemClickEventArgs (bool handled, Android.Views.IMenuItem item) : base (handled, item) {}
		}
	}

	// A search box: it keeps its query and hint, and tells its listeners of each query change. No
	// one types here, so it never takes focus.
	public class SearchView : Android.Views.ViewGroup {
		public SearchView (Android.Content.Context context) : base (context) {}

		public string Query { get; private set; } = string.Empty;

		public string QueryHint { get; set; }

		public int ImeOptions { get; set; }

		public int InputType { get; set; }

		public int MaxWidth { get; set; }

		public event System.EventHandler<QueryTextChangeEventArgs> QueryTextChange;

		public void SetQuery (string query, bool submit)
		{
			Query = query ?? string.Empty;
			QueryTextChange?.Invoke (this, new QueryTextChangeEventArgs (false, Query));
		}

		public Android.Views.View.IOnFocusChangeListener QueryTextFocusChangeListener { get; private set; }

		public void SetOnQueryTextFocusChangeListener (Android.Views.View.IOnFocusChangeListener listener) => QueryTextFocusChangeListener = listener;

		public void ClearFocus () {}

		public class QueryTextChangeEventArgs : System.EventArgs {
			public QueryTextChangeEventArgs (bool handled, string newText)
			{
				Handled = handled;
				NewText = newText;
			}

			public bool Handled { get; set; }

			public string NewText { get; }
		}
	}
}

namespace AndroidX.Core.Content {
	public static class ContextCompat {
		// No colour resources are packed here: each id gives transparent.
		public static int GetColor (Android.Content.Context context, int id) => 0;
	}
}
