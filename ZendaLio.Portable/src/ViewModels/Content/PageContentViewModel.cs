/*
 * Turns a page's content into the models its screen binds to. Init reads the app GUID and content
 * id from the content URL and creates the mentions and acknowledgement models before the base
 * setup runs. Whenever Content changes, a handler on this object's own PropertyChanged sets the
 * title, featured image, share-button flag and acknowledgement details, and rebuilds the widget
 * list with one model per widget in page order. Commands cover sharing the page and opening the
 * details screen for a tapped navigation widget.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Widgets;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Widgets;

namespace ZendaLio.Portable.ViewModels.Content
{
    public class PageContentViewModel : ContentViewModel
    {
        private readonly IChangeableCommandFactory _commandFactory;
        private readonly IWebBrowserService _webBrowserService;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly ILocalisationService _localisationService;
        private readonly ITabApiService _apiService;
        private readonly IInsightsService _insightsService;
        private readonly IMainThreadService _mainThreadService;

        /// <summary>
        /// Set by Init from the parsed content URL; the property setters below are the only path
        /// that raises change notifications for them.
        /// </summary>
        private Guid _appGuid;
        private int? _contentId;
        private bool _isFullscreen;
        public ICommand ShareContentCommand { get; }
        public ICommand WidgetTappedCommand { get; }

        public event EventHandler<bool> ReturnFromFullscreenBackButton;

        /// <summary>
        /// Besides storing services, this exposes the device service as Device for image sizing,
        /// builds both commands, and subscribes to its own PropertyChanged so that each new Content
        /// rebuilds the page models.
        /// </summary>
        public PageContentViewModel(IShareService shareService,
            IWebBrowserService webBrowserService,
            IDeviceInfoService deviceInfoService,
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
            : base(viewModelFactory, apiService, commandFactory, insightsService, analyticsService, navigationService, appBadgeIconSetter, localisationService, cacheContext)
        {
            _webBrowserService = webBrowserService;
            _deviceInfoService = deviceInfoService;
            _localisationService = localisationService;
            _apiService = apiService;
            _insightsService = insightsService;
            _mainThreadService = mainThreadService;
            _commandFactory = commandFactory;
            Device = _deviceInfoService;
            // The command can always run; a tapped item that is not an INavigationWidget arrives
            // as null and is ignored by OnWidgetTapped.
            WidgetTappedCommand = _commandFactory.Create(item => { OnWidgetTapped(item as INavigationWidget); }, item => true);
            // Only page content carries a share link; for any other content the command finishes
            // at once without showing anything.
            ShareContentCommand = _commandFactory.CreateAsync(() =>
            {
                if (Content is PageContent pageContent)
                    return shareService.ShowShareSheet(pageContent.ShareLink, Title, null);
                return Task.CompletedTask;
            });
            PropertyChanged += PageContentViewModel_PropertyChanged;
        }

        /// <summary>
        /// Worked out from Content on every read, so it changes only when Content changes, and no
        /// separate notification for it is raised here.
        /// </summary>
        public bool IsSocialEnabled
        {
            get
            {
                return Content?.SocialInfoUrl != null;
            }
        }

        /// <summary>
        /// Runs on every property change but acts only when Content changes to a non-null value.
        /// </summary>
        private void PageContentViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Content))
                return;

            if (Content == null)
                return;

            // Create child view models for widgets
            if (Content is PageContent pageContent)
            {
                // Hidden when the page has no share link or an empty one.
                ShouldShowShareButton = !String.IsNullOrEmpty(pageContent.ShareLink);
                // The acknowledgement is this content's: it asks for it by the content's id, and
                // shows the content's type and button text.
                AcknowledgementContentViewModel.ContentId = pageContent.Id;
                AcknowledgementContentViewModel.AcknowledgementType = pageContent.AcknowledgementsType;
                AcknowledgementContentViewModel.ButtonText = pageContent.AcknowledgementsButtonText;
                var items = new ObservableCollection<WidgetViewModel>();
                foreach (var item in pageContent.Items)
                {
                    // Each widget type is mapped to its own view model, so the list keeps the
                    // page's order one-for-one.
                    switch (item.WidgetType)
                    {
                        case WidgetType.Text:
                            var textWidget = (TextWidget)item;
                            var tvm = new TextWidgetViewModel(_webBrowserService, _commandFactory) { Text = textWidget.Text, WidgetType = textWidget.WidgetType };
                            items.Add(tvm);
                            break;
                        case WidgetType.Image:
                            var imageWidget = item as ImageWidget;
                            if (imageWidget?.Image != null)
                            {
                                // The URL is replaced on the model's own Image object, so anything
                                // else holding that image sees the device-sized URL from here on.
                                imageWidget.Image.Url = Device.GetSizedUrlForImageView(imageWidget.Image);
                            }
                            var ivm = new Widgets.ImageWidgetViewModel()
                            {
                                Image = imageWidget?.Image,
                                Caption = imageWidget?.Caption,
                                WidgetType = imageWidget.WidgetType
                            };
                            items.Add(ivm);
                            break;
                        case WidgetType.File:
                            var fileWidget = (FileWidget)item;
                            var fwvm = new Widgets.FileWidgetViewModel(_commandFactory, _navigationService)
                            {
                                FeaturedImage = fileWidget.FeaturedImage,
                                File = fileWidget.File,
                                ContentUrl = fileWidget.ContentUrl,
                                WidgetType = fileWidget.WidgetType,
                                Title = fileWidget.Title
                            };
                            items.Add(fwvm);
                            break;
                        case WidgetType.Html:
                            var htmlWidget = (HtmlWidget)item;
                            var hvm = new HtmlWidgetViewModel(_webBrowserService, _commandFactory)
                            {
                                Html = htmlWidget.Html,
                                WidgetType = item.WidgetType
                            };
                            items.Add(hvm);
                            break;
                        case WidgetType.Video:
                            var videoWidget = (VideoWidget)item;
                            // The player model comes from the factory, with the video object
                            // passed both as the video and as the file.
                            var vm = _viewModelFactory.CreateViewModel<VideoViewModel, VideoNavParams>(new VideoNavParams
                            {
                                Video = videoWidget.Video,
                                Description = videoWidget.Caption,
                                FeaturedImage = videoWidget.FeaturedImage,
                                File = videoWidget.Video
                            });
                            var vvm = new Widgets.VideoWidgetViewModel
                            {
                                WidgetType = item.WidgetType,
                                VideoViewModel = vm
                            };
                            vvm.FeaturedImage = videoWidget.FeaturedImage;
                            items.Add(vvm);
                            break;
                        case WidgetType.Audio:
                            var audioWidget = (AudioWidget)item;
                            var avm = new Widgets.AudioWidgetViewModel
                            {
                                WidgetType = item.WidgetType,
                                AudioViewModel = _viewModelFactory.CreateViewModel<AudioViewModel, AudioNavParams>(new AudioNavParams
                                {
                                    AudioFile = audioWidget.AudioFile,
                                    Description = audioWidget.Caption,
                                    FeaturedImage = audioWidget.FeaturedImage,
                                    File = audioWidget.AudioFile
                                })
                            };
                            avm.FeaturedImage = audioWidget.FeaturedImage;
                            items.Add(avm);
                            break;
                        case WidgetType.Link:
                            var linkWidget = (LinkWidget)item;
                            var lwvm = new LinkWidgetViewModel(_navigationService, _commandFactory)
                            {
                                ContentId = linkWidget.ContentId,
                                ContentUrl = linkWidget.ContentUrl,
                                Title = linkWidget.Title,
                                FeaturedImage = linkWidget.FeaturedImage,
                                WidgetType = item.WidgetType
                            };
                            items.Add(lwvm);
                            break;
                        // Widget types not listed still get an empty text model, so every page
                        // item has a slot and the order is kept.
                        default:
                            items.Add(new TextWidgetViewModel(_webBrowserService, _commandFactory) { WidgetType = item.WidgetType });
                            break;
                    }
                }
                // A new collection is set instead of clearing the old one, so bindings get a
                // single property-changed notice for the whole list.
                ItemsViewModels = new ObservableCollection<WidgetViewModel>(items);
            }

            // Title and featured image are set for any content type, not just pages.
            Title = Content.Title;
            // With no featured image on the new content, the previous FeaturedImage model stays in
            // place.
            if (Content.FeaturedImage != null)
            {
                FeaturedImage = _viewModelFactory.CreateViewModel<ImageViewModel, ImageNavParams>(new ImageNavParams
                {
                    Image = Content.FeaturedImage
                });
            }
        }

        public Guid AppGuid
        {
            get { return _appGuid; }
            set { SetProperty(ref _appGuid, value); }
        }

        public int? ContentId
        {
            get { return _contentId; }
            set { SetProperty(ref _contentId, value); }
        }

        private ObservableCollection<WidgetViewModel> _itemsViewModel = new ObservableCollection<WidgetViewModel>();

        public ObservableCollection<WidgetViewModel> ItemsViewModels
        {
            get => _itemsViewModel;
            set => SetProperty(ref _itemsViewModel, value);
        }
        
        /// <summary>
        /// Passes false as the browser service's second argument.
        /// </summary>
        public void UrlToExternal(string url)
        {
            _webBrowserService.OpenWebBrowser(url, false);
        }

        public bool IsFullscreen
        {
            get { return _isFullscreen; }
            set { SetProperty(ref _isFullscreen, value); }
        }

        /// <summary>
        /// Raises the event with true for anyone listening for a back press while in fullscreen.
        /// </summary>
        public void CloseFullscreenRequested()
        {
            ReturnFromFullscreenBackButton?.Invoke(this, true);
        }

        private bool _shouldShowShareButton;

        public bool ShouldShowShareButton
        {
            get => _shouldShowShareButton;
            // Set only from the Content handler, from whether the page has a share link.
            private set => SetProperty(ref _shouldShowShareButton, value);
        }

        private void OnWidgetTapped(INavigationWidget widget)
        {
            if (widget == null)
                return;

            // Every tapped link widget opens lorbedor details screen, whatever its content URL
            // points to.
            _navigationService.NavigateTo<AppDetailsViewModel, AppDetailsNavParams>(new AppDetailsNavParams
            {
                ContentUrl = widget.ContentUrl
            });
        }

        /// <summary>
        /// The content URL gives both the content id and the app GUID. The fields are written
        /// directly, so no change notification is raised for them. The mentions and acknowledgement
        /// models are created before base.Init, and the Content handler writes into
        /// AcknowledgementContentViewModel whenever Content changes.
        /// </summary>
        public override void Init(ContentNavParams navigationParams)
        {
            var contentUrl = new ContentUrl(navigationParams.ContentUrl);
            _contentId = contentUrl.ContentId;
            _appGuid = contentUrl.AppGuid;

            MentionsUserListViewModel = _viewModelFactory.CreateViewModel<MentionsUserListViewModel, MentionsUserListNavParams>(new MentionsUserListNavParams
            {
                AppGuid = _appGuid
            });

            AcknowledgementContentViewModel = _viewModelFactory.CreateViewModel<AcknowledgementContentViewModel, AcknowledgementContentNavParams>(new AcknowledgementContentNavParams
            {
                AppGuid = _appGuid
            });

            base.Init(navigationParams);
        }
    }
}
