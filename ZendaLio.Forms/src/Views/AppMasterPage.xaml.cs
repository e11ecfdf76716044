using System;
using ZendaLio.Forms.Factories;
using ZendaLio.Portable;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GeneralStrings = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Forms.Views
{
	public partial class AppMasterPage : MasterDetailPage, IHasTitleBarColour
	{
		/// <summary>
		/// The "#ffffff" default doubles as the "not set" marker that NavigationBarColorUpdate
		/// checks for.
		/// </summary>
		public static readonly BindableProperty TitleBarColorProperty = BindableProperty.Create(nameof(TitleBarColor), typeof(string), typeof(AppMasterPage), "#ffffff");

		private IViewFactory _viewFactory;

		private IBoundViewFactory _boundViewFactory;

		private bool _showMenuAppLibrary = false;

		private Button _appLibraryEntry;

		private IDeviceThemeService _themeService;

		public AppViewModel ViewModel { get; set; }

		public AppMasterPage(IViewFactory viewFactory, IBoundViewFactory boundViewFactory, IDeviceThemeService themeService, ILocalisationService localisationService, ILogoutCommand logoutCommand)
		{
			_viewFactory = viewFactory;
			_boundViewFactory = boundViewFactory;
			_themeService = themeService;

			InitializeComponent();

			// The menu lists the app's entries; choosing one sets MenuViewModel.SelectedItem,
			// which opens it as the detail. Below them, logout asks first, then logs out. A
			// spinner shows until the app's content is loaded.
			var menuList = new ListView
			{
				ItemTemplate = new DataTemplate(() =>
				{
					var cell = new TextCell();
					cell.SetBinding(TextCell.TextProperty, nameof(MenuListItemViewModel.Title));
					return cell;
				})
			};
			menuList.SetBinding(ListView.ItemsSourceProperty, nameof(MenuViewModel.MenuItems));
			menuList.SetBinding(ListView.SelectedItemProperty, nameof(MenuViewModel.SelectedItem), BindingMode.TwoWay);

			var logoutButton = new Button { Text = localisationService.Get(GeneralStrings.Logout), Command = logoutCommand };

			// Below the app's entries, the app's own screens, each opened as the app opens it
			// elsewhere; the notifications entry shows the unread count of the app's home content.
			var notifications = localisationService.Get(GeneralStrings.Notifications);
			Master = new ContentPage
			{
				Title = localisationService.Get(GeneralStrings.Menu),
				Content = new StackLayout
				{
					Children =
					{
						menuList,
						MenuEntry(notifications, () => ViewModel?.ContentViewModel?.NavigateToNotificationCenterCommand)
							.Invoke(entry => entry.SetBinding(Button.TextProperty, new Binding("BindingContext.ContentViewModel.UnreadNotificationCount", converter: new FuncConverter<int, string>(count => count > 0 ? $"{notifications} ({count})" : notifications), source: this) { FallbackValue = notifications })),
						MenuEntry(localisationService.Get(GeneralStrings.Planner), () => ViewModel?.NavigateToPlannerCommand),
						MenuEntry(localisationService.Get(Portable.Localisation.Locker.MyLocker), () => ViewModel?.NavigateToLockerCommand),
						MenuEntry<PeopleDirectoryViewModel>(localisationService.Get(GeneralStrings.People)),
						MenuEntry<UserProfileViewModel>(localisationService.Get(Portable.Localisation.Profile.EditProfile)),
						MenuEntry<SettingsViewModel>(localisationService.Get(GeneralStrings.Settings)),
						MenuEntry<Portable.ViewModels.Branding.AppIconSelectionViewModel>(localisationService.Get(GeneralStrings.AppIconSelectionTitle)),
						// The app library, when the user has more than one app, and the environment picker.
						(_appLibraryEntry = MenuEntry<AppLibraryViewModel>(localisationService.Get(GeneralStrings.AppLibrary))),
						MenuEntry<AppConfigurationViewModel>(localisationService.Get(GeneralStrings.Organisation)),
						logoutButton
					}
				}
			};
			ShowMenuAppLibrary = Container.Instance.Retrieve<ICacheContext>().PersistedCache.Get(PersistedCacheKey.AppCount, 0) > 1;
			Detail = new TabNavigationPage(new LoadingPage());
		}

		/// <summary>
		/// A menu entry that closes the menu and opens the view model's page.
		/// </summary>
		private Button MenuEntry<TViewModel>(string text) where TViewModel : class, IBaseViewModel
			=> MenuEntry(text, () => new Xamarin.Forms.Command(() => Container.Instance.Retrieve<INavigationService>().NavigateTo<TViewModel>()));

		public event EventHandler MasterDetailSlide;

		/// <summary>
		/// A menu entry below the app's menu: it closes the menu and runs the command it is given.
		/// </summary>
		private Button MenuEntry(string text, Func<System.Windows.Input.ICommand> command) => new Button { Text = text }
			.Invoke(button => button.Clicked += (sender, e) =>
			{
				IsPresented = false;
				command()?.Execute(null);
			});

		public bool ShowMenuAppLibrary
		{
			get { return _showMenuAppLibrary; }

			set
			{
				_showMenuAppLibrary = value;
				_appLibraryEntry.IsVisible = value;
			}
		}

		public string TitleBarColor
		{
			get => (string)GetValue(TitleBarColorProperty);
			set => SetValue(TitleBarColorProperty, value);
		}

		public void EnableMenuSwipe()
		{
			// UI must be updated on main thread
			Device.BeginInvokeOnMainThread(() =>
			{
				IsGestureEnabled = true;
			});
		}

		public void DisableMenuSwipe()
		{
			// UI must be updated on main thread
			Device.BeginInvokeOnMainThread(() =>
			{
				IsGestureEnabled = false;
			});
		}

		protected override void OnBindingContextChanged()
		{
			ViewModel = BindingContext as AppViewModel;
			base.OnBindingContextChanged();

			// Becomes null when the context is not an AppViewModel.
			Master.BindingContext = ViewModel?.MenuViewModel;

			IsPresentedChanged += AppMasterPage_IsPresentedChanged;
			if (ViewModel != null)
			{
				ViewModel.PropertyChanged += ViewModel_PropertyChanged;

				if(ViewModel.MenuViewModel != null)
				{
					ViewModel.MenuViewModel.PropertyChanged += MenuViewModel_PropertyChanged;
				}
			}
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// Loads only when no App is present yet, so showing the page again does not fetch it
			// again.
			if (ViewModel != null && ViewModel.App == null)
			{
				ViewModel.GetAppCommand.Execute(null);
			}

			// Subscribe to the menu swipe messages
			MessagingCenter.Subscribe<MessagingCenterService.MenuSwipeMessage>(this, MessagingCenterService.EnableMenuSwipeMessage, (sender) =>
			{
				EnableMenuSwipe();
			}, null);

			MessagingCenter.Subscribe<MessagingCenterService.MenuSwipeMessage>(this, MessagingCenterService.DisableMenuSwipeMessage, (sender) =>
			{
				DisableMenuSwipe();
			}, null);
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			MessagingCenter.Unsubscribe<MessagingCenterService.MenuSwipeMessage>(this, MessagingCenterService.EnableMenuSwipeMessage);
			MessagingCenter.Unsubscribe<MessagingCenterService.MenuSwipeMessage>(this, MessagingCenterService.DisableMenuSwipeMessage);
			// Unsubscribing first means a late disable message cannot lock the menu again once
			// this page is gone.
			EnableMenuSwipe();
		}

		private void MenuViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(MenuViewModel.SelectedItem))
			{
				if (ViewModel?.MenuViewModel?.SelectedItem != null)
				{
					Detail = new TabNavigationPage(_boundViewFactory.CreateView<AppDetailsPage>(ViewModel.MenuViewModel.SelectedItem.Url));
					// Closes the menu so the newly chosen detail page is visible.
					IsPresented = false;
				}
			}
		}

		private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (ViewModel == null)
			{
				return;
			}

			// Runs on every view model property change, because the title bar colour binding may
			// have changed.
			NavigationBarColorUpdate();

			if (e.PropertyName == nameof(ViewModel.ContentViewModel))
			{
				if (ViewModel?.ContentViewModel?.ContentUrl != null)
				{
					var url = ViewModel.ContentViewModel.ContentUrl;
					Device.BeginInvokeOnMainThread(async () =>  // Need to call on main thread as it might access API on UI thread
					{
						var contentDetailView = _viewFactory.CreateView<AppDetailsPage>();
						contentDetailView.ViewModel = ViewModel.ContentViewModel;

						// Set initial view to the content view while we wait for any startup navigation to complete
						Detail = new TabNavigationPage(contentDetailView);

						// Might have already set a deep link to navigate to
						await ViewModel.NavigateToDeepLinkIfSet();
					});
				}
			}

            if (e.PropertyName == nameof(ViewModel.ErrorContentViewModel))
            {
                if (ViewModel?.ErrorContentViewModel != null)
                {
					// Captured before dispatching, so the queued page uses the error model as it
					// was when the change was raised.
					var errorViewModel = ViewModel.ErrorContentViewModel;
					Device.BeginInvokeOnMainThread(() =>  // Need to call on main thread as it might access API on UI thread
					{
						ContentPage errorPage = new ContentPage();
						var errorView = new ErrorContentView() { BindingContext = errorViewModel };
						errorPage.Content = errorView;
						Detail = new TabNavigationPage(errorPage);
                    });
                }
            }
        }

		private void AppMasterPage_IsPresentedChanged(object sender, EventArgs e)
		{
			NavigationBarColorUpdate();

			// Refresh and the message happen only when the menu opens, not when it closes.
			if (IsPresented)
			{
				ViewModel?.ContentViewModel?.GetNotificationCountCommand?.Execute(null);
				(Xamarin.Forms.Application.Current as App)?.Refresh();
				MessagingCenter.Send(this, MessagingCenterService.IsMenuPresentedChangedMessage);
			}
		}

		public virtual void OnMasterDetailSlide()
		{
			MasterDetailSlide?.Invoke(this, new EventArgs());
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			HandleNavigationBar(DependencyService.Get<IDeviceInfoService>().IsPhonePortrait());
		}

		private void HandleNavigationBar(bool isPortrait)
		{
			// Returns when Detail is not a NavigationPage or has no current page yet, for example
			// before lorbedor data has loaded.
			var detail = (Detail as NavigationPage)?.CurrentPage;
			if (detail == null)
			{
				return;
			}

			// Outside phone portrait, swiping is disabled and the detail's navigation bar is
			// hidden. Portrait restores both.
			if (!isPortrait)
			{
				DisableMenuSwipe();

				NavigationPage.SetHasNavigationBar(detail, false);
			}
			else
			{
				EnableMenuSwipe();

				NavigationPage.SetHasNavigationBar(detail, true);
			}
		}

		private void NavigationBarColorUpdate()
		{
			// Only a colour other than the default "#ffffff" reaches the theme service, so the
			// title bar keeps its platform colour until a setting replaces the default. The
			// comparison is exact, so "#FFFFFF" is still applied.
			if (TitleBarColor != "#ffffff")
			{
				Device.BeginInvokeOnMainThread(() =>  // UI updates only on main thread
				{
					_themeService.SetTitleBarColorAndAppTheme(TitleBarColor, TitleBarColor);
				});
			}
		}
	}
}
