// Stands in for Xamarin.AndroidX.RecyclerView: a list that asks its adapter for a holder and binds
// it for each item, as many as the adapter counts. Nothing lays the holders out or scrolls them.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace AndroidX.RecyclerView.Widget {
	public class RecyclerView : ViewGroup {
		readonly List<ItemDecoration> decorations = new List<ItemDecoration> ();

		public RecyclerView (Context context) : base (context) {}

		public bool HasFixedSize { get; set; }

		LayoutManager layoutManager;

		Adapter adapter;

		public void AddItemDecoration (ItemDecoration decor) => decorations.Add (decor);

		public void SetLayoutManager (LayoutManager layout) => layoutManager = layout;

		public void SetAdapter (Adapter adapter)
		{
			if (this.adapter != null)
				this.adapter.recyclerView = null;
			this.adapter = adapter;
			if (adapter != null)
				adapter.recyclerView = this;
			Rebind ();
		}

		// The adapter position of a child holder's view, or -1 (NO_POSITION).
		public int GetChildAdapterPosition (View child)
		{
			for (int i = 0; i < ChildCount; i++)
				if (GetChildAt (i) == child)
					return i;
			return -1;
		}

		// Each item gets a holder of its own, bound to its position.
		void Rebind ()
		{
			while (ChildCount > 0)
				RemoveView (GetChildAt (0));
			if (adapter == null)
				return;
			for (int position = 0; position < adapter.ItemCount; position++) {
				var holder = adapter.OnCreateViewHolder (this, adapter.GetItemViewType (position));
				adapter.OnBindViewHolder (holder, position);
				AddView (holder.ItemView);
			}
		}

		public abstract class Adapter : Java.Lang.Object {
			internal RecyclerView recyclerView;

			public abstract int ItemCount { get; }

			public virtual int GetItemViewType (int position) => 0;

			public abstract void OnBindViewHolder (ViewHolder holder, int position);

			public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);

			public void NotifyDataSetChanged () => recyclerView?.Rebind ();
		}

		public abstract class ViewHolder : Java.Lang.Object {
			protected ViewHolder (View itemView)
			{
				ItemView = itemView;
			}

			public View ItemView { get; }
		}

		public abstract class ItemDecoration : Java.Lang.Object {
			public virtual void GetItemOffsets (Rect outRect, View view, RecyclerView parent, State state) {}
		}

		public class State : Java.Lang.Object {
		}

		public abstract class LayoutManager : Java.Lang.Object {
		}
	}

	public class GridLayoutManager : RecyclerView.LayoutManager {
		public GridLayoutManager (Context context, int spanCount)
		{
			SpanCount = spanCount;
		}

		public int SpanCount { get; set; }
	}
}
