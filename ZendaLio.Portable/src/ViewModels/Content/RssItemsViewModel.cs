/*
 * Lists the items of one RSS feed as paged list entries. Init stores the feed, which both
 * LoadItems and Map read, so Init must run before either of them. LoadItems fetches the feed's
 * items through the API service, stores each result on the feed and passes it to OnItemsUpdated.
 * Map turns each WebContent into an RssItemViewModel that carries the shared tap command, and that
 * command opens the tapped item.
 */
using System;
using System.Linq;
using System.Threading;
using System.Reactive;
using System.Threading.Tasks;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Commands;

namespace ZendaLio.Portable.ViewModels.Content
{
    /// <summary>
    /// RSS items are WebContent. For a single RSS item, use the RssItemViewModel. For single RSS item content, use RssContentViewModel
    /// </summary>
    public class RssItemsViewModel : PaginatedViewModel<RssContent, WebContent, IListItemViewModel>, IListItemsViewModel<IListItemViewModel>, IBaseViewModel<RssItemsNavParams>
    {
        private RssContent _content;
        private readonly IChangeableCommandFactory _commandFactory;
        private readonly ITabApiService _apiService;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IViewModelFactory _viewModelFactory;
        private readonly ILocalisationStore _localisationStore;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// The layout is applied to items as Map builds them, so changing it later does not update
        /// items already mapped.
        /// </summary>
        private LayoutType _layout;
        private ListItemViewModel _headerItem;

        public IChangeableAsyncCommand HandleTappedCommand { get; private set; }
        
        public RssItemsViewModel(IChangeableCommandFactory commandFactory, IInsightsService insightsService, 
            IMainThreadService mainThreadService, ITabApiService apiService, INavigationService navigationService, IDeviceInfoService deviceInfoService, IViewModelFactory viewModelFactory, ILocalisationStore localisationStore) : 
            base(commandFactory, insightsService, mainThreadService)
        {
            _deviceInfoService = deviceInfoService;
            _viewModelFactory = viewModelFactory;
            _localisationStore = localisationStore;
            _commandFactory = commandFactory;
            _apiService = apiService;
            _navigationService = navigationService;
            // The tap parameter is cast with as. Anything other than an RssItemViewModel arrives
            // as null, and the tap then does nothing.
            HandleTappedCommand = _commandFactory.CreateAsync((p) => NavigateToItem(p as RssItemViewModel));
        }

        private Task NavigateToItem(RssItemViewModel item)
        {
            if(item != null)
            {
                 // Image items open the app details page modally with the item's URL. All other
                 // items push an RssContentViewModel that carries the item's featured image, URL
                 // and title.
                 if (item.ItemContentType == ContentType.Image)
                    return _navigationService.NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams { ContentUrl = item.ContentUrl }, new PushModalNavigationPresentationOptions());
                else
                    return _navigationService.NavigateTo<RssContentViewModel, RssContentNavParams>(new RssContentNavParams() { FeaturedImage = item.FeaturedImage, WebUrl = item.ContentUrl, Title = item.Title });
            }

            return Task.CompletedTask;
        }

        protected override Task LoadItems(CancellationToken? cancellationToken = null)
        {
            // Each value the feed observable emits replaces the feed's Items and waits on
            // OnItemsUpdated. Concat runs those update tasks one after another in the order they
            // were emitted, and ToTask completes when the observable completes. Task.Run starts
            // the subscription off the calling thread.
            return Task.Run(() =>
                _apiService.GetRssContent(_content.FeedUrl, false)
                    .Select(
                        rssItemsAsWebContent =>
                        {
                            _content.Items = rssItemsAsWebContent;

                            return OnItemsUpdated(_content).ContinueWith(t => rssItemsAsWebContent);
                        }
                    )
                    .Concat()
                    .ToTask()
            );
        }

        public LayoutType Layout
        {
            get { return _layout; }
            set
            {
                SetProperty(ref _layout, value);
            }
        }

        public ListItemViewModel HeaderItem
        {
            get { return _headerItem; }
            set
            {
                SetProperty(ref _headerItem, value);
            }
        }

        protected override IListItemViewModel Map(WebContent content, int index)
        {
            // Per-item fields come from the WebContent, while the date type, icons, hero flag and
            // layout come from the feed, so every item in one load shares them. DateDisplayed
            // follows the feed's DisplayDateType: Modified gives ModifiedDate, Published gives
            // PublishDate, and any other value gives null. IsFirstItem is true only at index 0.
            var rssItemViewModel = new RssItemViewModel(_localisationStore)
            {
                Device = Device,
                AcknowledgementsEnable = content.AcknowledgementsEnabled,
                AcknowledgementsType = content.AcknowledgementsType,
                FeaturedImage = _viewModelFactory.CreateViewModel<ImageViewModel, ImageNavParams>(new ImageNavParams { Image = content?.FeaturedImage }),
                Title = content.Title,
                ItemContentType = ContentType.Web,
                ContentUrl = content.WebUrl,
                DisplayDateType = _content.DisplayDateType,
                DisplayIcons = _content.DisplayIcons,
                Layout = _layout,
                IsFirstItem = index == 0,
                Index = index,
                HeroEnabled = _content.DisplayHero,
                DateDisplayed = _content.DisplayDateType == DisplayDateType.Modified ? content.ModifiedDate : (_content.DisplayDateType == DisplayDateType.Published ? content.PublishDate : null),
                HandleTappedCommand = HandleTappedCommand
            };
            // The image view model's URL is then replaced with a version that the device sizes for
            // the current layout.
            rssItemViewModel.FeaturedImage.Url = Device.GetSizedUrlForLayout(content?.FeaturedImage, _layout);
            return rssItemViewModel;
        }

        public void Init(RssItemsNavParams navigationParams)
        {
            // Only the feed is stored here; the items are fetched later by LoadItems.
            _content = navigationParams.RssContent;
        }
    }
}
