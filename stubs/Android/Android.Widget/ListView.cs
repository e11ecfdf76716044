// Stands in for Mono.Android (Android.Widget.ListView, AbsListView): a list that reports when its
// scroll state changes. Nothing scrolls here.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Widget {
	public abstract class AbsListView : Android.Views.ViewGroup {
		protected AbsListView (Context context) : base (context) {}

		public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

		public class ScrollStateChangedEventArgs : EventArgs {
			public ScrollStateChangedEventArgs (AbsListView view, ScrollState scrollState)
			{
				View = view;
				ScrollState = scrollState;
			}

			public AbsListView View { get; }

			public ScrollState ScrollState { get; }
		}
	}

	public enum ScrollState {
		Idle = 0,
	}

	public class ListView : AbsListView {
		public ListView (Context context) : base (context) {}
	}
}
