// Stands in for Mono.Android (Android.Views.IMenu, IMenuItem): a menu's items as the app adds
// them, with their icons, states and action views.
using System.Collections.Generic;
using Java.Lang;

namespace Android.Views {
	public interface IMenu : Android.Runtime.IJavaObject {
		IMenuItem Add (ICharSequence title);
		IMenuItem FindItem (int id);
		void RemoveItem (int id);
	}

	public interface IMenuItem : Android.Runtime.IJavaObject {
		int ItemId { get; }
		ICharSequence TitleFormatted { get; }

		View ActionView { get; }

		bool ExpandActionView ();

		IMenuItem SetIcon (Android.Graphics.Drawables.Drawable icon);

		IMenuItem SetVisible (bool visible);

		IMenuItem SetEnabled (bool enabled);
	}

	sealed class Menu : Object, IMenu {
		readonly List<MenuItem> items = new List<MenuItem> ();

		public IReadOnlyList<MenuItem> Items => items;

		public IMenuItem Add (ICharSequence title)
		{
			// Ids follow the item count, where Android gives 0 to items added by title alone, so
			// after RemoveItem a later add can repeat an id: 0, 1, 2, remove 0, the next add gets
			// 2.
			var item = new MenuItem (items.Count, title);
			items.Add (item);
			return item;
		}

		public IMenuItem FindItem (int id) => items.Find (item => item.ItemId == id);

		public void RemoveItem (int id) => items.RemoveAll (item => item.ItemId == id);
	}

	sealed class MenuItem : Object, IMenuItem {
		public MenuItem (int itemId, ICharSequence title)
		{
			ItemId = itemId;
			TitleFormatted = title;
		}

		public int ItemId { get; }

		public ICharSequence TitleFormatted { get; }

		public View ActionView { get; set; }

		public bool IsActionViewExpanded { get; private set; }

		public Android.Graphics.Drawables.Drawable Icon { get; private set; }

		public bool IsVisible { get; private set; } = true;

		public bool IsEnabled { get; private set; } = true;

		// Only an item with an action view expands.
		public bool ExpandActionView () => IsActionViewExpanded = ActionView != null;

		public IMenuItem SetIcon (Android.Graphics.Drawables.Drawable icon)
		{
			Icon = icon;
			return this;
		}

		public IMenuItem SetVisible (bool visible)
		{
			IsVisible = visible;
			return this;
		}

		public IMenuItem SetEnabled (bool enabled)
		{
			IsEnabled = enabled;
			return this;
		}
	}
}
