/*
 * Backs a list page. When Content changes to a ListContent, it copies layout, date, icon,
 * gradient, hero and posting settings into bindable properties and builds a fresh
 * ListItemsViewModel through the factory. It mirrors the child's IsPaging as its own and forwards
 * appearing and disappearing to the child's commands. Posting depends on CanPublish, which needs a
 * "create" link and a post form URL, and on NavigateToPostFormCommand, whose availability follows
 * IsReachable. Cleanup cleans each item view model and the header item before the base cleanup.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Content
{
	public class ListContentParentViewModel : ContentViewModel, IListContentParentViewModel
	{
		DisplayDateType _displayDateType;
		IListItemsViewModel<IListItemViewModel> _itemsViewModel;
		LayoutType _listLayout;
		HeroType _heroType;
		string _postButtonText;
		string _postFormUrl;
		bool _displayIcons;
		/// <summary>
		/// Starts empty rather than null. A ListContent without links leaves the previous
		/// collection in place.
		/// </summary>
		ObservableCollection<LinkResource> _links = new ObservableCollection<LinkResource>();
		bool _displayGradients;
		bool _listHasHero;
		bool _isPaging;

		public ListContentParentViewModel(
			IDeviceInfoService device,
			IMainThreadService mainThreadService,
			IViewModelFactory viewModelFactory,
			ITabApiService apiService,
			IChangeableCommandFactory commandFactory,
			IInsightsService insightsService,
			IAnalyticsService analyticsService,
			INavigationService navigationService,
			IAppBadgeIconSetter appBadgeIconSetter,
			ILocalisationService localisationService,
			ICacheContext cacheContext)
			: base(
				viewModelFactory,
				apiService,
				commandFactory,
				insightsService,
				analyticsService,
				navigationService,
				appBadgeIconSetter,
				localisationService,
				cacheContext)
		{
			Device = device;

			PropertyChanged += OnPropertyChanged;

			// Can execute only while IsReachable is true; OnPropertyChanged calls ChangeCanExecute
			// on each IsReachable change so bound controls refresh.
			NavigateToPostFormCommand = commandFactory.CreateAsync(() => NavigateToPostFormPage(), () => IsReachable);
			AppearingCommand = commandFactory.Create(Appearing);
			DisappearingCommand = commandFactory.Create(Disappearing);
		}

		public IChangeableAsyncCommand NavigateToPostFormCommand { get; }
		public ICommand AppearingCommand { get; }
		public ICommand DisappearingCommand { get; }

		public bool ListHasHero
		{
			get { return _listHasHero; }
			set { SetProperty(ref _listHasHero, value); }
		}

		public IListItemsViewModel<IListItemViewModel> ItemsViewModel
		{
			get { return _itemsViewModel; }
			set { SetProperty(ref _itemsViewModel, value); }
		}

		public LayoutType ListLayout
		{
			get { return _listLayout; }
			set { SetProperty(ref _listLayout, value); }
		}

		public bool IsPaging
		{
			get { return _isPaging; }
			set { SetProperty(ref _isPaging, value); }
		}

		public DisplayDateType DisplayDateType
		{
			get { return _displayDateType; }
			set { SetProperty(ref _displayDateType, value); }
		}

		public HeroType HeroType
		{
			get { return _heroType; }
			set { SetProperty(ref _heroType, value); }
		}

		public bool DisplayIcons
		{
			get { return _displayIcons; }
			set { SetProperty(ref _displayIcons, value); }
		}

		public bool DisplayGradients
		{
			get { return _displayGradients; }
			set { SetProperty(ref _displayGradients, value); }
		}

		public string PostButtonText
		{
			get { return _postButtonText; }
			set { SetProperty(ref _postButtonText, value); }
		}

		public string PostFormUrl
		{
			get { return _postFormUrl; }
			// CanPublish is computed, so each setter of one of its inputs raises its change by
			// hand.
			set { SetProperty(ref _postFormUrl, value); OnPropertyChanged(nameof(CanPublish)); }
		}

		public ObservableCollection<LinkResource> Links
		{
			get { return _links; }
			set { SetProperty(ref _links, value); OnPropertyChanged(nameof(CanPublish)); }
		}

		public bool CanPublish
		{
			get
			{
				// For example, links with Rel "self" and "create" plus a non-empty PostFormUrl
				// give true; a null or empty URL gives false whatever the links are.
				return Links != null && Links.Any(l => l.Rel == "create") &&
					   !string.IsNullOrEmpty(PostFormUrl);
			}
		}

		public void Appearing()
		{
			// Raising IsReachable makes OnPropertyChanged refresh NavigateToPostFormCommand. The
			// child's command runs only when ItemsViewModel is a ListItemsViewModel; otherwise
			// nothing happens.
			OnPropertyChanged(nameof(IsReachable));
			(ItemsViewModel as ListItemsViewModel)?.AppearingCommand.Execute(null);
		}

		public void Disappearing()
		{
			(ItemsViewModel as ListItemsViewModel)?.DisappearingCommand.Execute(null);
		}

		public override void Cleanup()
		{
			if (ItemsViewModel != null && ItemsViewModel.ItemViewModels.Any())
			{
				foreach (var itemViewModel in ItemsViewModel.ItemViewModels)
				{
					itemViewModel.Cleanup();
				}
			}

			ItemsViewModel?.HeaderItem?.Cleanup();

			// Item and header view models are cleaned before the base cleanup runs.
			base.Cleanup();
		}

		protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(Content) && Content is ListContent)
			{
				var listContent = (ListContent)Content;
				ListLayout = listContent.Layout;
				DisplayDateType = listContent.DisplayDateType;
				DisplayIcons = listContent.DisplayIcons;
				DisplayGradients = listContent.DisplayGradients;
				PostButtonText = listContent.PostButtonText;
				PostFormUrl = listContent.PostFormUrl;
				if (listContent.Links != null)
				{
					Links = new ObservableCollection<LinkResource>(listContent.Links);
				}
				ListHasHero = listContent.DisplayHero;

				// Unhooking the old child before replacing it stops a discarded ItemsViewModel
				// from still pushing IsPaging into this view model.
				if (ItemsViewModel != null)
				{
					ItemsViewModel.PropertyChanged -= ItemsViewModel_PropertyChanged;
				}
				
				// A new child is created on every ListContent change, receiving the ListContent as
				// its parent content.
				ItemsViewModel = _viewModelFactory.CreateViewModel<ListItemsViewModel, ListItemsNavParams>(
					new ListItemsNavParams
					{
						ParentListContent = listContent
					}) as IListItemsViewModel<IListItemViewModel>;

				ItemsViewModel.PropertyChanged += ItemsViewModel_PropertyChanged;

				// Returning here means a Content change never also runs the IsReachable branch
				// below.
				return;
			}

			if (e.PropertyName == nameof(IsReachable))
			{
				NavigateToPostFormCommand.ChangeCanExecute();
			}
		}

		void ItemsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(IsPaging))
			{
				// Copies the child's flag, falling back to false when there is no child.
				IsPaging = ItemsViewModel?.IsPaging ?? false;
			}
		}

		Task NavigateToPostFormPage()
		{
			// The form opens with the current PostFormUrl as its URL and PostButtonText as its
			// title.
			return _navigationService.NavigateTo<PostFormViewModel, PostFormNavParams>(new PostFormNavParams
			{
				Url = PostFormUrl,
				Title = PostButtonText
			});
		}
	}
}
