/*
 * Hosts a Forms GridView in an Android RecyclerView laid out by a GridLayoutManager with SpanCount
 * columns. Span count and spacing are read once, when an element attaches. After that, only
 * ItemsSource changes are forwarded to the adapter. Disposal clears the adapter's items before
 * disposing it, which also detaches any collection-changed handler.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.RecyclerView.Widget;
using ZendaLio.Droid.Renderers;
using ZendaLio.Forms.Controls;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZendaLio.Forms.Controls.GridView), typeof(ZendaLio.Droid.Renderers.GridViewRenderer))]

namespace ZendaLio.Droid.Renderers
{
	public class GridViewRenderer : ViewRenderer<GridView, RecyclerView>
	{
		private RecyclerView _recyclerView;
		private GridLayoutManager _layoutManager;
		private GridViewAdapter _gridViewAdapter;

		public GridViewRenderer(Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<GridView> e)
		{
			base.OnElementChanged(e);

			if (e.NewElement != null)
			{
				_recyclerView = new RecyclerView(Android.App.Application.Context) { HasFixedSize = true };

				int spanCount = e.NewElement.SpanCount;
				int spacing = Element.GetScaledSize((float)Element.ItemSpacing);
				bool includeEdge = true;
				_recyclerView.AddItemDecoration(new GridSpacingItemDecoration(spanCount, spacing, includeEdge));

				_layoutManager = new GridLayoutManager(Android.App.Application.Context, spanCount);
				_recyclerView.SetLayoutManager(_layoutManager);
				_gridViewAdapter = new GridViewAdapter(Element.ItemsSource, _recyclerView, Element);
				_recyclerView.SetAdapter(_gridViewAdapter);
				SetNativeControl(_recyclerView);
			}
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			if (e.PropertyName == nameof(GridView.ItemsSource))
			{
				_gridViewAdapter.Items = Element.ItemsSource;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (_gridViewAdapter != null)
			{
				_gridViewAdapter.Items = null;
				_gridViewAdapter.Dispose();
				_gridViewAdapter = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Splits the spacing so that every column loses the same width. With spacing 30 over 3
		/// columns and edges included, the columns get left/right 30/10, 20/20 and 10/30, so inner
		/// gaps are 10+20=30 and both outer edges are 30.
		/// </summary>
		public class GridSpacingItemDecoration : RecyclerView.ItemDecoration
		{
			private readonly int _spanCount;
			private readonly int _spacing;
			private readonly bool _includeEdge;

			public GridSpacingItemDecoration(int spanCount, int spacing, bool includeEdge)
			{
				_spanCount = spanCount;
				_spacing = spacing;
				_includeEdge = includeEdge;
			}

			public override void GetItemOffsets(Rect outRect, Android.Views.View view, RecyclerView parent, RecyclerView.State state)
			{
				int position = parent.GetChildAdapterPosition(view);
				int column = position % _spanCount;

				if (_includeEdge)
				{
					outRect.Left = _spacing - column * _spacing / _spanCount;
					outRect.Right = (column + 1) * _spacing / _spanCount;

					// Only the first row gets top spacing, and every row's bottom spacing
					// separates it from the next row.
					if (position < _spanCount)
					{
						outRect.Top = _spacing;
					}

					outRect.Bottom = _spacing;
				}
				else
				{
					// Without edges the outer sides get zero: column 0 has left 0 and the last
					// column has right 0. Rows after the first take top spacing instead of bottom
					// spacing.
					outRect.Left = column * _spacing / _spanCount;
					outRect.Right = _spacing - (column + 1) * _spacing / _spanCount;

					if (position >= _spanCount)
					{
						outRect.Top = _spacing;
					}
				}
			}
		}
	}
}
