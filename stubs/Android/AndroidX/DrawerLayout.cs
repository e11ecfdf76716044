// Stands in for AndroidX DrawerLayout: the layout with a drawer that slides in from the side.
// Nothing is touched here, so a drawer slides only when OnDrawerSlide reports it.
using System;
using Android.Content;

namespace AndroidX.DrawerLayout.Widget {
	public class DrawerLayout : Android.Views.ViewGroup {
		public DrawerLayout (Context context) : base (context) {}

		public event EventHandler<DrawerSlideEventArgs> DrawerSlide;

		public virtual void OnDrawerSlide (Android.Views.View drawerView, float slideOffset)
		{
			DrawerSlide?.Invoke (this, new DrawerSlideEventArgs (drawerView, slideOffset));
		}

		public class DrawerSlideEventArgs : EventArgs {
			public DrawerSlideEventArgs (Android.Views.View drawerView, float slideOffset)
			{
				DrawerView = drawerView;
				SlideOffset = slideOffset;
			}

			public Android.Views.View DrawerView { get; }

			public float SlideOffset { get; }
		}
	}
}
