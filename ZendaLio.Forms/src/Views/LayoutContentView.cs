/*
 * Shows a list view model's items in one of several grid layouts, with a post button stacked under
 * the scrollable area. The view model's properties reach this view through bindings whose source
 * is the view model, and OnPropertyChanged reacts to each change by pushing new settings into the
 * LayoutScrollView. UpdateLayoutAttributes turns the layout type and hero flag into a row height
 * multiplier, a column count, spacing and an edge inset. It then copies the hero flag, last-page
 * flag and layout type to the scroll view and asks it to lay out and redraw.
 */
using System.Collections.ObjectModel;
using ZendaLio.Portable.Builders;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Structs;
using ZendaLio.Portable.Utilities;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
	public class LayoutContentView : ContentView
	{
		/// <summary>
		/// Defaults to A and takes its value from the view model's ListLayout property; each change
		/// re-runs UpdateLayoutAttributes.
		/// </summary>
		public static readonly BindableProperty LayoutTypeProperty = BindableProperty.Create(
			propertyName: "LayoutType",
			returnType: typeof(LayoutType),
			declaringType: typeof(LayoutContentView),
			defaultValue: LayoutType.A,
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty ItemsProperty = BindableProperty.Create(
			propertyName: "Items",
			returnType: typeof(ObservableCollection<ListItemViewModel>),
			declaringType: typeof(LayoutContentView),
			defaultValue: null,
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty IsLastPageProperty =
			BindableProperty.Create(propertyName: "IsLastPage",
				returnType: typeof(bool),
				declaringType: typeof(LayoutContentView),
				defaultValue: false,
				defaultBindingMode: BindingMode.OneWay);
		
		/// <summary>
		/// This property has no CLR wrapper and is read with GetValue in UpdateLayoutAttributes; a
		/// change to it starts no layout pass and only takes effect on the next one.
		/// </summary>
		public static readonly BindableProperty ListHasHeroProperty =
			BindableProperty.Create(propertyName: "ListHasHero",
				returnType: typeof(bool),
				declaringType: typeof(LayoutContentView),
				defaultValue: false,
				defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(
			propertyName: "SelectedItem",
			returnType: typeof(ListItemViewModel),
			declaringType: typeof(LayoutContentView),
			defaultValue: null,
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty DisplayIconsProperty = BindableProperty.Create(
			propertyName: "DisplayIcons",
			returnType: typeof(bool),
			declaringType: typeof(LayoutContentView),
			defaultValue: true,
			defaultBindingMode: BindingMode.OneWay);

		public LayoutType LayoutType
		{
			set { SetValue(LayoutTypeProperty, value); }
			get { return (LayoutType)GetValue(LayoutTypeProperty); }
		}

		public ObservableCollection<ListItemViewModel> Items
		{
			set { SetValue(ItemsProperty, value); }
			get { return (ObservableCollection<ListItemViewModel>)GetValue(ItemsProperty); }
		}

		public bool IsLastPage
		{
			set { SetValue(IsLastPageProperty, value); }
			get { return (bool)GetValue(IsLastPageProperty); }
		}

		public ListItemViewModel SelectedItem
		{
			set { SetValue(SelectedItemProperty, value); }
			get { return (ListItemViewModel)GetValue(SelectedItemProperty); }
		}

		public bool DisplayIcons
		{
			set { SetValue(DisplayIconsProperty, value); }
			get { return (bool)GetValue(DisplayIconsProperty); }
		}
		
		/// <summary>
		/// Assigned in the constructor before any binding is set, so the handlers below can reach
		/// it when SetBinding raises a change.
		/// </summary>
		LayoutScrollView layoutScrollView;
		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			
			// A size change re-applies the per-layout attributes, so item frames follow the new
			// width and height.
			if (propertyName == "LayoutType" || propertyName == "Width" || propertyName == "Height")
			{
				UpdateLayoutAttributes();
			}

			if (propertyName == "Items")
			{
				// The new collection is handed over first; UpdateLayoutAttributes then ends in its
				// own UpdateLayout call, so an Items change runs two layout passes.
				layoutScrollView.LayoutAttributes.NewItems(Items);
				UpdateLayoutAttributes();
				layoutScrollView.UpdateLayout();
			}
			
			if (propertyName == "IsLastPage")
			{
				layoutScrollView.IsLastPage = IsLastPage;
				UpdateLayoutAttributes();
			}
			
			if (propertyName == "DisplayIcons")
			{
				layoutScrollView.IsLastPage = IsLastPage;
				UpdateLayoutAttributes();
			}
		}

		public LayoutContentView(ListContentViewModel viewModel)
		{
			BindingContext = viewModel;
			// The scroll view starts transparent and fades to full opacity over 250 ms with a
			// SinIn curve; the returned task is not awaited, so construction goes on at once.
			layoutScrollView = new LayoutScrollView { Opacity = 0 };
			layoutScrollView.FadeTo( 1, 250, Easing.SinIn);
			// The scroll view sits above the post button, and both share the view model; the
			// scroll view gets it by binding-context inheritance, which its casts to
			// ListContentViewModel rely on.
			var stackLayout = new StackLayout();
			var listButton = new ListPostButton()
			{
				BindingContext = viewModel
			};
			stackLayout.Children.Add(layoutScrollView);
			
			stackLayout.Children.Add(listButton);
			Content = stackLayout;
			
			// Each binding names the view model as its explicit source, so it does not depend on
			// BindingContext; a value that differs from the default raises OnPropertyChanged
			// during SetBinding.
			Binding layoutType = new Binding("ListLayout", BindingMode.Default, null, null, null, viewModel);
			SetBinding(LayoutTypeProperty, layoutType);
			
			Binding listItems = new Binding("Items", BindingMode.Default, null, null, null, viewModel);
			SetBinding(ItemsProperty, listItems);
			
			Binding isLastPage = new Binding("IsLastPage", BindingMode.Default, null, null, null, viewModel);
			SetBinding(IsLastPageProperty, isLastPage);
			
			Binding listHasHero = new Binding("ListHasHero", BindingMode.Default, null, null, null, viewModel);
			SetBinding(ListHasHeroProperty, listHasHero);
			
			Binding selectedItem = new Binding("SelectedItem", BindingMode.Default, null, null, null, viewModel);
			SetBinding(SelectedItemProperty, selectedItem);
			
			Binding displayIconsInList = new Binding("DisplayIcons", BindingMode.Default, null, null, null, viewModel);
			SetBinding(DisplayIconsProperty, displayIconsInList);
		}

		/// <summary>
		/// Reads ListHasHero fresh on each call. The branch for the current LayoutType sets the
		/// multiplier and columns, the values are copied to the scroll view, and it redraws.
		/// </summary>
		private void UpdateLayoutAttributes()
		{
			bool listHasHero = (bool)GetValue(ListHasHeroProperty);
			// Example: LayoutType.C gives a 1.5 multiplier, 2 columns, 8 spacing both ways and an
			// inset of (8, 8, 0, 8), with or without a hero.
			switch (LayoutType)
			{
				case LayoutType.A:
					layoutScrollView.LayoutAttributes.HeightMultiplier = 0.32;
					layoutScrollView.LayoutAttributes.Columns = 1;
					// EdgeInset is only assigned when there is a hero, so without one the inset
					// from an earlier call stays in LayoutAttributes.
					if (listHasHero)
					{
						layoutScrollView.LayoutAttributes.EdgeInset = new EdgeInset(1,0,0,0);
					}

					break;
				case LayoutType.B:
					layoutScrollView.LayoutAttributes.HeightMultiplier = 0.39;
					layoutScrollView.LayoutAttributes.Columns = 1;
					if (listHasHero)
					{
						layoutScrollView.LayoutAttributes.EdgeInset = new EdgeInset(1,0,0,0);
					}

					break;
				case LayoutType.C:
					layoutScrollView.LayoutAttributes.HeightMultiplier = 1.5;
					layoutScrollView.LayoutAttributes.Columns = 2;
					layoutScrollView.LayoutAttributes.ColumnSpacing = 8;
					layoutScrollView.LayoutAttributes.RowSpacing = 8;
					layoutScrollView.LayoutAttributes.EdgeInset = new EdgeInset(8, 8, 0, 8);
					if (listHasHero)
					{
						layoutScrollView.LayoutAttributes.EdgeInset = new EdgeInset(8,8,0,8);
					}

					break;
				case LayoutType.D:
					layoutScrollView.LayoutAttributes.HeightMultiplier = 0.75;
					layoutScrollView.LayoutAttributes.Columns = 2;
					if (listHasHero)
					{
						layoutScrollView.LayoutAttributes.EdgeInset = new EdgeInset(1,0,0,0);
					}

					break;
				case LayoutType.E:
					layoutScrollView.LayoutAttributes.HeightMultiplier = 0.75;
					layoutScrollView.LayoutAttributes.Columns = 1;
					// Only the local copy is cleared, so the scroll view treats item 0 as an
					// ordinary item for this layout while the bindable value stays unchanged.
					listHasHero = false;
					break;
				case LayoutType.F:
					layoutScrollView.LayoutAttributes.HeightMultiplier = 0.2;
					layoutScrollView.LayoutAttributes.Columns = 1;
					if (listHasHero)
					{
						layoutScrollView.LayoutAttributes.EdgeInset = new EdgeInset(1,0,0,0);
					}

					break;
				case LayoutType.H:
					layoutScrollView.LayoutAttributes.HeightMultiplier = 0.98;
					layoutScrollView.LayoutAttributes.Columns = 2;
					if (listHasHero)
					{
						layoutScrollView.LayoutAttributes.EdgeInset = new EdgeInset(1,0,0,0);
					}

					break;
				case LayoutType.G:
					layoutScrollView.LayoutAttributes.HeightMultiplier = 0.75;
					layoutScrollView.LayoutAttributes.Columns = 3;
					if (listHasHero)
					{
						layoutScrollView.LayoutAttributes.EdgeInset = new EdgeInset(1,0,0,0);
					}

					break;
				// Any layout type without its own case gets the same settings as A.
				default:
					layoutScrollView.LayoutAttributes.HeightMultiplier = 0.32;
					layoutScrollView.LayoutAttributes.Columns = 1;
					if (listHasHero)
					{
						layoutScrollView.LayoutAttributes.EdgeInset = new EdgeInset(1,0,0,0);
					}

					break;
			}

			// These values pass to the scroll view, whose UpdateLayout copies them into
			// LayoutAttributes before laying items out.
			bool isLastPage = (bool)GetValue(IsLastPageProperty);

			layoutScrollView.LayoutHasHero = listHasHero;
			layoutScrollView.IsLastPage = isLastPage;
			layoutScrollView.LayoutType = LayoutType;
			layoutScrollView.UpdateLayout();
		}
	}
}
