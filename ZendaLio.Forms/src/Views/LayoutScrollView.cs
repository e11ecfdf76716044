/*
 * Lays list items out on an AbsoluteLayout inside a scroll view and keeps only the items in the
 * visible rectangle as child views. LayoutAttributes computes item frames and, in ItemsInRect, the
 * lists of items that left or entered the view; Redraw hides views that left, pooling them for
 * reuse, and places views for items that entered. Size and content-size changes recompute the
 * layout, and scrolling near the end asks the view model to load more items unless the last page
 * is reached. The owner sets LayoutType, IsLastPage and LayoutHasHero and then calls UpdateLayout,
 * which pushes them into LayoutAttributes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using ZendaLio.Forms.Views.Layouts;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
	public class LayoutScrollView : ScrollView
	{
		readonly ActivityIndicator _activityIndicator;
		AbsoluteLayout _masterLayout;
		/// <summary>
		/// Hidden item views waiting for reuse; SelectLayoutForItem takes the first one before it
		/// creates a new view.
		/// </summary>
		ObservableCollection<LayoutItemView> _recycleViews;
		readonly TapGestureRecognizer _tapGestureRecognizer;
		
		private LayoutType _layoutType;
		private bool _isLastPage;
		private bool _layoutHasHero;
		/// <summary>
		/// Set while the ContentSize or ScrollY handlers run, so a ContentSize change raised by
		/// setting the layout's size requests inside them returns early instead of re-entering.
		/// </summary>
		bool _scrollViewIsBusy;
		public LayoutScrollView()
		{
			_activityIndicator = new ActivityIndicator();
			_recycleViews = new ObservableCollection<LayoutItemView>();
			BackgroundColor = Color.FromHex("edebeb");
			VerticalOptions = LayoutOptions.FillAndExpand;
			if (_masterLayout == null)
			{
				_masterLayout = new AbsoluteLayout { HeightRequest = 100, BackgroundColor = Color.FromHex("edebeb")};
				Content = _masterLayout;
			}

			
			_activityIndicator.HeightRequest = 30;
			_activityIndicator.WidthRequest = 30;
			// The indicator shares the master layout with the item views, which is why Redraw
			// skips it by type when it scans the children.
			_masterLayout.Children.Add(_activityIndicator);
			
			_layoutAttributes = new LayoutAttributes();
			_tapGestureRecognizer = new TapGestureRecognizer();
			// Sender is the tapped item view; its item is written to SelectedItem on the view
			// model that the inherited BindingContext holds.
			_tapGestureRecognizer.Tapped += (sender, e) =>
			{
				LayoutItemView view = (LayoutItemView)sender;
				((ListContentViewModel) BindingContext).SelectedItem = view.LayoutItem.Item;
			};
			
			PropertyChanged += LayoutScrollView_PropertyChanged;
			
		}

		private LayoutAttributes _layoutAttributes;

		public LayoutAttributes LayoutAttributes
		{
			get { return _layoutAttributes; }
			set { _layoutAttributes = value; }
		}

		public LayoutType LayoutType
		{
			get { return _layoutType; }
			set { _layoutType = value; }
		}

		public bool IsLastPage
		{
			get { return _isLastPage; }
			set { _isLastPage = value; }
		}

		public bool LayoutHasHero
		{
			get { return _layoutHasHero; }
			set { _layoutHasHero = value; }
		}

		private void LayoutScrollView_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Width" || e.PropertyName == "Height")
			{
				double width = (double)GetValue(VisualElement.WidthProperty);
				double height = (double)GetValue(VisualElement.HeightProperty);
				// Width and height are truncated to ints for the frame size, and items are only
				// laid out once both are positive.
				System.Drawing.Size size = new System.Drawing.Size((int)width, (int)height);
				_layoutAttributes.ViewFrameSize = size;

				if (width > 0 && height > 0)
				{
					_layoutAttributes.LayoutItems();
				}
			}

			if (e.PropertyName == "ContentSize")
			{
				if (_scrollViewIsBusy)
				{
					return;
				}

				_scrollViewIsBusy = true;
				_layoutAttributes.LayoutItems();
				_masterLayout.WidthRequest = _layoutAttributes.LayoutContentSize.Width;
				_masterLayout.HeightRequest = _layoutAttributes.LayoutContentSize.Height;
				Redraw();
				_scrollViewIsBusy = false;
			}

			if (e.PropertyName == "ScrollY")
			{
				_scrollViewIsBusy = true;
				// Example: with a content height of 5000 and a view height of 800, loading starts
				// once ScrollY reaches 3400, unless this is the last page or the view model is
				// busy.
				if ((int)(double)GetValue(ScrollView.ScrollYProperty) >= ContentSize.Height - Height * 2 && !IsLastPage)
				{
					var viewModel = (ListContentViewModel)BindingContext;
					if (!viewModel.IsBusy)
					{
						viewModel.LoadMoreItemsCommand.Execute(null);
					}
				}
				Redraw();
				_scrollViewIsBusy = false;
			}
		}

		/// <summary>
		/// Copies the current flags and layout type into LayoutAttributes first, since LayoutItems
		/// computes frames from them, then sizes the master layout to the content so the scroll
		/// range matches.
		/// </summary>
		public void UpdateLayout()
		{
			_layoutAttributes.IsLastPage = IsLastPage;
			_layoutAttributes.LayoutHasHero = LayoutHasHero;
			_layoutAttributes.ListLayout = LayoutType;
			_layoutAttributes.LayoutItems();
			_masterLayout.WidthRequest = _layoutAttributes.LayoutContentSize.Width;
			_masterLayout.HeightRequest = _layoutAttributes.LayoutContentSize.Height;
			Redraw();
		}

		void Redraw()
		{
		
			if (_layoutAttributes.LayoutItemAttributes != null && _layoutAttributes.LayoutItemAttributes.Count > 0)
			{
				int scrollY = (int)(double)GetValue(ScrollYProperty);
				// The visible rectangle spans the full width and height starting at the current
				// vertical offset.
				System.Drawing.RectangleF relevantRect = new System.Drawing.RectangleF(0, scrollY, (float)Width,(float)Height);
				_layoutAttributes.ItemsInRect(relevantRect);
				var removed = _layoutAttributes.RemovedItems;

				if (removed.Count > 0)
				{
					int found = 0;
					LayoutItemView heroView = null;
					foreach (var v in _masterLayout.Children)
					{

						if (v.GetType() != typeof(ActivityIndicator))
						{
							LayoutItemView itemView = (LayoutItemView)v;
							foreach (var item in removed)
							{
								if (itemView.Index == item.Index)
								{
									itemView.IsVisible = false;
									
									// With a hero, item 0 is taken out of the children rather than
									// pooled, and SelectLayoutForItem builds a new hero view when
									// it comes back; other items are pooled without being
									// disposed.
									if (LayoutHasHero)
									{
										if (item.Index != 0)
										{
											_recycleViews.Add(itemView);
											itemView.Cached = true;
										}
										else
										{
											heroView = (LayoutItemView) v;
											found++;
										}
									}
									
									else
									{
										// Without a hero, the view is marked cached, queued for reuse
										// and disposed; reuse loads its picture again.
										_recycleViews.Add(itemView);
										itemView.Cached = true;
										found++;
										itemView.Dispose();
									}
									
							
									break;
								}
							}
							// Counts matched views to end the scan early; in hero mode only the
							// hero adds to the count.
							if (found == removed.Count)
							{
								break;
							}
						}
						
					}

					if (heroView != null)
					{
						_masterLayout.Children.Remove(heroView);
					}
					
					_layoutAttributes.ResetRemovedItems();
				}

				var toBeAdded = _layoutAttributes.AddedItems;
				
				for (int i = 0; i < toBeAdded.Count; i++)
				{
				
					var item = toBeAdded[i];
					var view = SelectLayoutForItem(item);
					AbsoluteLayout.SetLayoutBounds(view, new Rectangle(item.Frame.X, item.Frame.Y, item.Frame.Width, item.Frame.Height));
					
					// A pooled view is still a child of the master layout, so it only has to be
					// shown again; a new view must be added.
					if (view.Cached)
					{
						view.IsVisible = true;
					}
					else
					{
						_masterLayout.Children.Add(view);
					}
				}
				_layoutAttributes.ResetAddedItems();
				
				if (((ListContentViewModel) BindingContext).IsBusy)
				{
					_activityIndicator.IsRunning = true;
					// Centers the 30-unit indicator horizontally and places it 34 units above the
					// bottom of the content.
					AbsoluteLayout.SetLayoutBounds(_activityIndicator, new Rectangle(Width / 2 - 15, _layoutAttributes.LayoutContentSize.Height - 34, _activityIndicator.Width, _activityIndicator.Height));
				}
				else if (_activityIndicator.IsRunning)
				{
					_activityIndicator.IsRunning = false;
				}
			}
		}

		private LayoutItemView SelectLayoutForItem(LayoutItemAttributes layoutItem)
		{
			var currentLayout = LayoutType;
			
			// Item 0 in hero mode always gets a new LargeMagView and never comes from the pool.
			if (LayoutHasHero && layoutItem.Index == 0)
			{
				layoutItem.IsHeroItem = true;
				var heroView = new LargeMagView(layoutItem) {GestureRecognizers = {_tapGestureRecognizer}};
				return heroView;
			}

			LayoutItemView view = null;
			
			if (_recycleViews.Count > 0)
			{
				view = _recycleViews.First();
				view.Index = layoutItem.Index;
				_recycleViews.Remove(view);
				// A recycled view may have been disposed, which let go of its picture; clearing
				// the binding context makes the rebind below load it again, even for the same item.
				view.BindingContext = null;
			}
			else
			{
				view = CreateViewForLayoutType(currentLayout, layoutItem);
				view.GestureRecognizers.Add(_tapGestureRecognizer);
			}

			view.LayoutItem = layoutItem;
			view.BindingContext = layoutItem;
			
			return view;

		}
		
		LayoutItemView CreateViewForLayoutType(LayoutType layoutType, LayoutItemAttributes layoutItem){
			switch (layoutType)
			{
				case LayoutType.E:
					return new LargeMagView(layoutItem);
				case LayoutType.H:
					return new CirclesView(layoutItem);
				default:
					return null;
			}
		}

		void OnItemTapped(object sender, EventArgs e)
		{
			LayoutItemView view = (LayoutItemView)sender;
			((ListContentViewModel) BindingContext).SelectedItem = view.LayoutItem.Item;
		}
	}
}
