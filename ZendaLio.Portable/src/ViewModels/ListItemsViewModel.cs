/*
 * Shows a paged list of content items that belong to a parent list, building one row view model
 * per content entry. Init takes the parent list and shows its own items at once; later pages come
 * from the tab API through LoadItems, and each result passes through OnItemsUpdated. Map turns
 * each entry into a row, but when the parent enables a hero, the first item becomes HeaderItem
 * instead of a row. Skip and Top adjust paging for that missing row. Taps on rows or on the hero
 * open a details view, and appearing and disappearing are passed on to the hero's preview.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.ApiServices;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels
{
    public class ListItemsViewModel
        : PaginatedViewModel<ListContent, Models.Content, IListItemViewModel>, IListItemsViewModel<IListItemViewModel>, IBaseViewModel<ListItemsNavParams>
    {
        /// <summary>
        /// Source of every later page; LoadItems asks it for the parent's content URL.
        /// </summary>
        protected readonly ITabApiService _apiService;
        protected readonly INavigationService _navigationService;
        protected readonly IViewModelFactory _viewModelFactory;
        protected readonly ILocalisationStore _localisationStore;
        /// <summary>
        /// Parent list set by Init. Top, LoadItems and Map read its URL, layout and display flags,
        /// so it must be set before any page loads.
        /// </summary>
        internal ListContent _parentListContent;
        /// <summary>
        /// The hero item, kept apart from ItemViewModels because Map returns null for it.
        /// </summary>
        private ListItemViewModel _headerItem;
        private LayoutType _layout;
        public ListItemsViewModel(
            IChangeableCommandFactory commandFactory,
            IInsightsService insightsService,
            ITabApiService apiService,
            INavigationService navigationService,
            IDeviceInfoService device,
            IMainThreadService mainThreadService,
            IViewModelFactory viewModelFactory,
            ILocalisationStore localisationStore)
            : base(commandFactory, insightsService, mainThreadService)
        {
            Device = device;
            _apiService = apiService;
            _navigationService = navigationService;
            _viewModelFactory = viewModelFactory;
            _localisationStore = localisationStore;

            // A tap parameter that is not a ListItemViewModel becomes null, which NavigateToItem
            // ignores.
            HandleTappedCommand = commandFactory.CreateAsync<object>((p) => NavigateToItem(p as ListItemViewModel));
            DisappearingCommand = commandFactory.Create(Disappearing);
            AppearingCommand = commandFactory.Create(Appearing);
            NavigateToHeroContentCommand = commandFactory.CreateAsync(NavigateToHeroContent);
        }

        protected override int Skip
        {
            get
            {
                var skip = base.Skip;
                // When the base offset equals the row count and a hero exists, one is added, since
                // the hero is an item with no row: 20 rows plus a hero give a Skip of 21.
                if (skip == ItemViewModels.Count && HeaderItem != null)
                {
                    return skip + 1;
                }
                return skip;
            }
        }

        protected override int? Top
        {
            get
            {
                var top = base.Top;
                if (top == null)
                {
                    var defaultTop = 20;
                    // Without an explicit Top, Gallery pages ask for 30 items and other layouts
                    // for 20.
                    var max = _parentListContent.Layout == LayoutType.Gallery ? 30 : defaultTop;
                    // With a hero and exactly 20 rows shown, one more item is fetched: a
                    // non-gallery list then asks for 21, a gallery for 31.
                    if (_parentListContent.DisplayHero && ItemViewModels.Count == defaultTop)
                    {
                        max++;
                    }
                    return max;
                }
                return top;
            }
        }

        public IChangeableAsyncCommand NavigateToHeroContentCommand { get; }

        public IChangeableAsyncCommand HandleTappedCommand { get; }

        public ICommand DisappearingCommand { get; }

        public ICommand AppearingCommand { get; }

        public LayoutType Layout
        {
            get => _layout;
            set => SetProperty(ref _layout, value);
        }

        public ListItemViewModel HeaderItem
        {
            get => _headerItem;
            set => SetProperty(ref _headerItem, value);
        }

        protected override Task LoadItems(CancellationToken? cancellationToken = null)
        {
            // Each page result is handed to OnItemsUpdated, and the returned task finishes only
            // after that handling is done, since Concat keeps the updates in arrival order. Each
            // answer (the cached page, then the fresh one) replaces the rows from those already
            // shown on; the hero is an item but no row, so Skip may be one more.
            var rows = ItemViewModels.Count;
            return Task.Run(() =>
                _apiService.GetContent(new GetContentRequest() { ContentUrl = _parentListContent.ContentUrl, Top = Top, Skip = Skip })
                .Select(content => OnItemsUpdated(content as ListContent, rows).ContinueWith(t => content))
                .Concat()
                .ToTask());
        }

        protected override IListItemViewModel Map(Models.Content content, int index)
        {
            // Only the first item of a list with DisplayHero becomes the header, drawn in LargeMag
            // layout; every other item uses the parent's layout.
            var isHeader = index == 0 && _parentListContent.DisplayHero;
            var layout = isHeader ? LayoutType.LargeMag : _parentListContent.Layout;
            var listItemViewModel = new ListItemViewModel(_localisationStore)
            {
                Device = Device,
                AcknowledgementsEnable = content.AcknowledgementsEnabled,
                AcknowledgementsType = content.AcknowledgementsType

            };
            // The image view model gets the raw image first; its Url is replaced below with one
            // sized for the chosen layout.
            listItemViewModel.FeaturedImage = _viewModelFactory.CreateViewModel<ImageViewModel, ImageNavParams>(new ImageNavParams
            {
                Image = content?.FeaturedImage
            });
            listItemViewModel.Title = content.Title;
            listItemViewModel.ItemContentType = content.ContentType;
            listItemViewModel.ContentUrl = content.ContentUrl;
            listItemViewModel.DisplayDateType = _parentListContent.DisplayDateType;
            listItemViewModel.DisplayGradients = _parentListContent.DisplayGradients;
            listItemViewModel.DisplayIcons = _parentListContent.DisplayIcons;
            listItemViewModel.HeroType = _parentListContent.HeroType;
            listItemViewModel.Layout = layout;
            listItemViewModel.IsFirstItem = index == 0;
            listItemViewModel.Index = index;
            listItemViewModel.HeroEnabled = _parentListContent.DisplayHero;

            // Only Modified and Published pick a date; any other type leaves DateDisplayed null.
            listItemViewModel.DateDisplayed = _parentListContent.DisplayDateType switch
            {
                DisplayDateType.Modified => content.ModifiedDate,
                DisplayDateType.Published => content.PublishDate,
                _ => null,
            };

            listItemViewModel.FeaturedImage.Url = Device.GetSizedUrlForLayout(content?.FeaturedImage, layout);

            // All rows share this view model's tap command, so every tap comes back to
            // NavigateToItem.
            listItemViewModel.HandleTappedCommand = HandleTappedCommand;
            if (isHeader)
            {
                // The header also carries a preview view model, chosen by
                // GetContentPreviewItemsViewModel, whose navigate command opens the hero's own
                // content.
                listItemViewModel.ContentPreviewItemsViewModel = GetContentPreviewItemsViewModel(new ContentPreviewItemsNavParams
                {
                    IsImageHero = listItemViewModel.HeroType == HeroType.Image,
                    ContentPreviewContentUrl = listItemViewModel.ContentUrl,
                    ItemContentType = listItemViewModel.ItemContentType,
                    Content = content,
                    NavigateToContentCommand = NavigateToHeroContentCommand,
                    DisplayDateType = _parentListContent.DisplayDateType
                });
                HeaderItem = listItemViewModel;
                // Returning null keeps the header out of the rows; it is shown through HeaderItem
                // instead.
                return null;
            }

            return listItemViewModel;
        }

        public void Init(ListItemsNavParams navigationParams)
        {
            // Without a parent list nothing is set or shown.
            if (navigationParams.ParentListContent == null)
            {
                return;
            }

            _parentListContent = navigationParams.ParentListContent;
            Layout = _parentListContent.Layout;

            // The parent list's own items are shown first, without waiting; later pages come
            // through LoadItems.
            OnItemsUpdated(_parentListContent).FireAndForgetSafeAsyncConfigureAwaitFalse();
        }

        private void Appearing()
        {
            // Only the hero's preview reacts to appearing and disappearing; with no hero or no
            // preview these do nothing.
            HeaderItem?.ContentPreviewItemsViewModel?.AppearingCommand.Execute(null);
        }

        private void Disappearing()
        {
            HeaderItem?.ContentPreviewItemsViewModel?.DisappearingCommand.Execute(null);
        }

        private ContentPreviewItemsViewModel GetContentPreviewItemsViewModel(ContentPreviewItemsNavParams previewNavParams)
        {
            // An image hero uses the image preview whatever its content type; otherwise List and
            // Page get their own previews and every other type the static one.
            if (previewNavParams.IsImageHero)
            {
                return _viewModelFactory.CreateViewModel<ImageContentPreviewItemsViewModel, ContentPreviewItemsNavParams>(previewNavParams);
            }

            return previewNavParams.ItemContentType switch
            {
                ContentType.List => _viewModelFactory.CreateViewModel<ListContentPreviewItemsViewModel, ContentPreviewItemsNavParams>(previewNavParams),
                ContentType.Page => _viewModelFactory.CreateViewModel<PageContentPreviewItemsViewModel, ContentPreviewItemsNavParams>(previewNavParams),
                _ => _viewModelFactory.CreateViewModel<StaticContentPreviewItemsViewModel, ContentPreviewItemsNavParams>(previewNavParams)
            };
        }

        private Task NavigateToItem(ListItemViewModel item)
        {
            if (item == null)
                return Task.CompletedTask;

            // Image content opens modally and all other types are pushed normally, both to
            // AppDetailsViewModel with the item's content URL.
            if (item.ItemContentType == ContentType.Image)
            {
                return _navigationService
                .NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams { ContentUrl = item.ContentUrl }, 
                    new PushModalNavigationPresentationOptions());
            }
            else
            {
                return _navigationService
                .NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams { ContentUrl = item.ContentUrl });
            }
        }

        private Task NavigateToHeroContent()
        {
            // With no hero, HeaderItem is null and NavigateToItem returns a completed task.
            return NavigateToItem(HeaderItem);
        }
    }
}
