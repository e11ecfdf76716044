// Stands in for Mono.Android (Android.Views.IMenu, IMenuItem): a menu's items as the app adds
// them.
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
	}

	sealed class Menu : Object, IMenu {
		readonly List<MenuItem> items = new List<MenuItem> ();

		public IReadOnlyList<MenuItem> Items => items;

		public IMenuItem Add (ICharSequence title)
		{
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
	}
}
