/*
 * Builds a notification page in code by stacking views in an absolute layout: a coloured header
 * block, the notification list, an empty-state panel, skeleton placeholder rows, a paging spinner
 * and an offline banner. The view model drives which views are visible. While it is busy the
 * skeleton rows animate, and when busy clears the list replaces the placeholders after a short
 * delay. OnBindingContextChanged connects the list to the view model's items and load-more
 * command. OnAppearing and OnDisappearing attach and detach the scroll and property-change
 * handlers, and scrolling slides the header block upward.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Notification;
using ZendaLio.Forms.DataTemplateSelectors;
using ZendaLio.Forms.Extensions;
using ZendaLio.Portable.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Markup;

namespace ZendaLio.Forms.Views
{
    public class NotificationCenter : BaseContentPage, IHasTitleBarColour
    {
        public NotificationCenter()
        {
            Build();

            // The title and toolbar bindings resolve against BindingContext, so they take effect
            // once a NotificationCenterViewModel is assigned.
            this.Bind(TitleProperty, nameof(NotificationCenterViewModel.Title));
            ToolbarItems.Add(new ToolbarItem()
                .Bind(MenuItem.TextProperty, nameof(NotificationCenterViewModel.MarkAllAsReadButtonText))
                .Bind(MenuItem.CommandProperty, nameof(NotificationCenterViewModel.MarkAllNotificationsAsReadCommand)));
        }

        CollectionView _notificationListView;
        BoxView _backgroundBlock;
        View _pageLoadingView;
		View _loadingMoreView;
		View _noNotificationView;

        /// <summary>
        /// Reads the colour from the application's main page when that page implements
        /// IHasTitleBarColour, otherwise it is null.
        /// </summary>
        public string TitleBarColor => (Application.Current?.MainPage as IHasTitleBarColour)?.TitleBarColor;

        public NotificationCenterViewModel ViewModel => (NotificationCenterViewModel)BindingContext;

        void Build()
        {
            Content = new AbsoluteLayout
            {
                Children =
                    {
                        ScrollingBoxView,
                        NotificationsCollectionView,
                        NoNotificationView,
                        PageLoadingLayout,
						LoadingMoreView,
						new OfflineBanner()
                    }
            }.Padding(0)
            .FillExpand();
        }

        /// <summary>
        /// Each of these view properties builds a new view on every read and stores it in its field
        /// through Assign, so the field holds the most recently built instance. A null
        /// TitleBarColor gives Color.Default, and the fixed height of 140 is what the scroll
        /// handler slides away.
        /// </summary>
        BoxView ScrollingBoxView => new BoxView()
        {
            Color = TitleBarColor == null ? Color.Default : Color.FromHex(TitleBarColor)
        }
        .Assign(out _backgroundBlock)
        .AbsoluteBounds(0, 0, 1, 140)
        .AbsoluteFlags(AbsoluteLayoutFlags.WidthProportional);

        /// <summary>
        /// The list stays hidden until the first load finishes. RemainingItemsThreshold of 5 makes
        /// it run the load-more command when five or fewer unseen items remain.
        /// </summary>
        CollectionView NotificationsCollectionView => new CollectionView
        {
            IsVisible = false,
            ItemSizingStrategy = ItemSizingStrategy.MeasureFirstItem,
            ItemTemplate = new NotificationDataTemplateSelector(),
			RemainingItemsThreshold = 5,
			ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset,
			EmptyView = NoNotificationView
        }
        .Assign(out _notificationListView)
        .AbsoluteBounds(0, 0, 1, 1)
        .AbsoluteFlags(AbsoluteLayoutFlags.All);

        FlexLayout NoNotificationView => new FlexLayout
        {
            IsVisible = false,
            Direction = FlexDirection.Row,
            JustifyContent = FlexJustify.Center,
            Children =
			{
				new Image
				{
					Source = "smileyBell"
				}.Margins(bottom: 20),
				new Label
				{
					Text = "This is where you'll find your notifications"
				}.TextCenterHorizontal(),
				new Label
				{
					Text = "Go find some interesting posts and add your thoughts!"
				}.TextCenterHorizontal().Margins(0, -2, 0, 0)

			}
		}
		.SetDynamicResourceFluent(BackgroundColorProperty, "SoftBackgroundColor")
		.Paddings(0,0,0,50)
		.Assign(out _noNotificationView);

        View PageLoadingLayout => new StackLayout
        {
            Spacing = 0,
            Children =
            {
                new NotificationViewWithProfilePictures().ToSkeletonView(),
                new NotificationViewWithProfilePictures().ToSkeletonView(),
                new NotificationViewWithProfilePictures().ToSkeletonView(),
                new NotificationViewWithProfilePictures().ToSkeletonView(),
                new NotificationViewWithProfilePictures().ToSkeletonView(),
            }
        }
        .Assign(out _pageLoadingView)
        .AbsoluteBounds(0, 0, 1,1)
        .AbsoluteFlags(AbsoluteLayoutFlags.All);

        /// <summary>
        /// Bounds of -1 mean auto-size, and the proportional position (.5, 1) centres the spinner
        /// along the bottom edge.
        /// </summary>
        Frame LoadingMoreView => new Frame
        {
            CornerRadius = 24,
            IsVisible = false,
            BackgroundColor = Color.White,
            Content = new ActivityIndicator
            {
                Color = Color.Black,
                IsRunning = true,
            }.Width(42)
            .Height(42),
        }
		.Margin(30)
		.Height(48)
		.Width(48)
		.Padding(0)
		.Assign(out _loadingMoreView)
		.AbsoluteBounds(.5, 1, -1, -1)
		.AbsoluteFlags(AbsoluteLayoutFlags.PositionProportional);

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _notificationListView.Scrolled += NotificationListView_Scrolled;

            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            // LoadItemsCommand is expected to toggle IsBusy, which ViewModel_PropertyChanged
            // watches to reveal the list.
            ViewModel.LoadItemsCommand.Execute(null);

            // Start the animations
            Task.Delay(200).ContinueOnMainThread(() => {
				// Skeleton animations start only if the load is still running after 200 ms, so a
				// quick load never animates them.
				if(ViewModel?.IsBusy == true)
				{
					StartAnimations();
				}
			});
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property changes can arrive from a background thread, so all view updates are
            // marshalled to the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {

                if(e.PropertyName == nameof(ViewModel.IsBusy) && !ViewModel.IsBusy)
                {
                    // The 500 ms wait keeps the placeholders on screen briefly before they are
                    // swapped for the real list.
                    Task.Delay(500).ContinueOnMainThread(() => {

                        EndAnimations();
						_notificationListView.IsVisible = true;
						_pageLoadingView.IsVisible = false;
						// Shows the empty panel when ItemViewModels is null or has no items.
						_noNotificationView.IsVisible = ViewModel?.ItemViewModels?.Any() != true;
                    });
                }

				if(e.PropertyName == nameof(ViewModel.IsPaging))
				{
					_loadingMoreView.IsVisible = ViewModel.IsPaging;
				}

                if (e.PropertyName == nameof(ViewModel.ItemViewModels))
                {
                    // A replaced ItemViewModels collection must be reassigned here, because
                    // ItemsSource was set directly rather than bound.
                    _notificationListView.ItemsSource = ViewModel?.ItemViewModels;
                }
           
            });
        }

		protected override void OnBindingContextChanged()
		{
			// Sets the paging command and items directly on the list. A null view model clears
			// both.
			_notificationListView.RemainingItemsThresholdReachedCommand = ViewModel?.LoadMoreItemsCommand;
			_notificationListView.ItemsSource = ViewModel?.ItemViewModels;
			base.OnBindingContextChanged();
		}

        void StartAnimations()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                var children = new List<View>();
                // Gathers SkeletonView descendants of the page content into the list, including
                // the five placeholder rows.
                Content.FindChildrenOfType(typeof(SkeletonView), children);
                foreach (var child in children)
                {
                    (child as SkeletonView).StartAnimation();
                }
            });
        }

        void EndAnimations()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                var children = new List<View>();
                Content.FindChildrenOfType(typeof(SkeletonView), children);
                foreach (var child in children)
                {
                    (child as SkeletonView).EndAnimation();
                }
            });
        }

        protected override void OnDisappearing()
        {
            _notificationListView.Scrolled -= NotificationListView_Scrolled;
            // OnAppearing subscribes again on each appearance, so without these removals the
            // handlers would run twice after the page is shown a second time.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            EndAnimations();
            base.OnDisappearing();
        }

        void NotificationListView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            var totalHeight = (sender as CollectionView).Height;

            // The upward shift is 60% of the scroll offset as a fraction of list height, clamped
            // to 0–1 and scaled by the header height. For example, an offset of 400 in an 800-high
            // list gives 0.3 × 140 = 42, so the header moves up 42. Offsets of about 1333 or more
            // clamp to the full 140.
            var animAmount = System.Math.Clamp(e.VerticalOffset / totalHeight * .6, 0, 1) * _backgroundBlock.Height;
            _backgroundBlock.TranslationY = animAmount * -1;
        }
    }
}
