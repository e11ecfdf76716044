/*
 * Supplies RecyclerView cells for a Forms GridView. Each cell is a vertical LinearLayout holding
 * an image and a text line, styled from the GridView's colours and sizes. Binding reads
 * AppLibraryItem entries by position from Items, and an observable source triggers a full refresh
 * on any change. A click maps the cell back to its adapter position and is reported through the
 * GridView's item-selected event.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ZendaLio.Droid.Renderers;
using ZendaLio.Droid.Views;
using ZendaLio.Forms.Controls;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models;
using Xamarin.Forms.Platform.Android;
using Math = System.Math;
using Color = Android.Graphics.Color;
using GridView = ZendaLio.Forms.Controls.GridView;

namespace ZendaLio.Droid.Renderers
{
	public class GridViewAdapter : RecyclerView.Adapter
	{
		private IEnumerable _items;
		private readonly RecyclerView _recyclerView;
		private readonly GridView _gridView;

		public GridViewAdapter(IEnumerable items, RecyclerView recyclerView, GridView gridView)
		{
			Items = items;
			_recyclerView = recyclerView;
			_gridView = gridView;
		}

		public IEnumerable Items
		{
			get => _items;
			set
			{
				// The previous collection is unhooked first so that an old source can no longer
				// refresh this adapter. Setting null just detaches and refreshes.
				if (_items is INotifyCollectionChanged observableCollection)
				{
					observableCollection.CollectionChanged -= Items_CollectionChanged;
				}

				_items = value;
				if (_items is INotifyCollectionChanged changedCollection)
				{
					changedCollection.CollectionChanged += Items_CollectionChanged;
				}

				NotifyDataSetChanged();
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var viewHolder = holder as GridViewHolder;

			// ReSharper disable once PossibleMultipleEnumeration
			var item = Items.Cast<object>().ElementAt(position) as AppLibraryItem;

			// ElementAt walks the sequence from the start on every bind. Entries that are not
			// AppLibraryItem are skipped, so a recycled holder keeps whatever it showed before.
			if (viewHolder != null && item != null)
			{
				viewHolder.TextView.Text = item.Name;

				var url = _gridView.GetImageUrlForViewDimensions(item.Icon);
				var itemBackground = new GradientDrawable();
				itemBackground.SetShape(ShapeType.Rectangle);
				itemBackground.SetColor(_gridView.ItemBackgroundColor.ToAndroid());

				// Without a usable URL the source is reset and the plain background drawable is
				// shown instead. Image loads are started without being awaited.
				if (string.IsNullOrWhiteSpace(url))
				{
					viewHolder.ImageView.SetSource(() => null).FireAndForgetSafeAsync();
					viewHolder.ImageView.SetImageDrawable(itemBackground);
				}
				else
				{
					viewHolder.ImageView.SetSource(() => url).FireAndForgetSafeAsync();
				}
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var imageView = new AspectImageView(Android.App.Application.Context, 1M);
			imageView.SetBackgroundColor(_gridView.ItemBackgroundColor.ToAndroid());
			imageView.SetScaleType(ImageView.ScaleType.CenterCrop);

			var textView = new TextView(Android.App.Application.Context)
			{
				Gravity = GravityFlags.Left | GravityFlags.Start,
				Ellipsize = Android.Text.TextUtils.TruncateAt.End
			};

			// Text size follows the Forms Medium label size and is applied in dip.
			var textSize = Xamarin.Forms.Device.GetNamedSize(Xamarin.Forms.NamedSize.Medium, typeof(Xamarin.Forms.Label));
			textView.SetTextSize(ComplexUnitType.Dip, (float)textSize);
			textView.SetTextColor(Color.White);
			textView.SetLines(_gridView.ItemTextLines);
			int textPadding = _gridView.GetScaledSize((float)_gridView.ItemTextPadding);
			textView.SetPadding(textPadding, textPadding, textPadding, textPadding);
			textView.SetBackgroundColor(_gridView.ItemBackgroundColor.ToAndroid());

			var containerView = new LinearLayout(Android.App.Application.Context)
				{Orientation = Orientation.Vertical};
			// The container's padding is filled with ItemBorderColor, and that padding is what
			// shows as the cell border around the image and the text.
			int containerPadding = _gridView.GetScaledSize((float)_gridView.ItemBorderSize);
			containerView.SetPadding(containerPadding, containerPadding, containerPadding, containerPadding);
			containerView.SetBackgroundColor(_gridView.ItemBorderColor.ToAndroid());
			containerView.AddView(imageView);
			containerView.AddView(textView);
			containerView.Clickable = true;
			containerView.Click += ContainerView_Click;

			return new GridViewHolder(containerView) {ImageView = imageView, TextView = textView};
		}

		/// <summary>
		/// Only ICollection sources are counted, so any other enumerable reports zero items and
		/// shows nothing.
		/// </summary>
		public override int ItemCount => (Items as ICollection)?.Count ?? 0;

		private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			NotifyDataSetChanged();
		}

		private void ContainerView_Click(object sender, System.EventArgs e)
		{
			// The clicked container is a direct child of the recycler view, so its adapter
			// position indexes Items directly.
			var position = _recyclerView.GetChildAdapterPosition(sender as View);
			var item = Items.Cast<object>().ElementAt(position);
			_gridView.InvokeItemSelectedEvent(sender, item);
		}

		public class GridViewHolder : RecyclerView.ViewHolder
		{
			public TextView TextView { get; set; }
			public AspectImageView ImageView { get; set; }

			public GridViewHolder(View view) : base(view)
			{
			}
		}
	}
}
