using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Analytics;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Notification;
using ZendaLio.Portable.ViewModels.Search;
using ZendaLio.Portable.ViewModels.Social;
using LGeneral = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Portable.ViewModels.Content
{
    /// <summary>
    /// Base for the screens that show one piece of content. Init takes the content URL, and
    /// GetContent loads the content from it, first from the cache and then the latest; subclasses
    /// react to the Content property changing. Content that has social info gets a SocialViewModel
    /// for its likes and comments.
    /// </summary>
    public class ContentViewModel : BaseViewModel, IBaseViewModel<ContentNavParams>, ICleanable
    {
        protected readonly IViewModelFactory _viewModelFactory;
        protected readonly INavigationService _navigationService;
        protected readonly ITabApiService _contentApiService;
        protected readonly IInsightsService _contentInsightsService;
        protected readonly IAnalyticsService _contentAnalyticsService;
        protected readonly IAppBadgeIconSetter _appBadgeIconSetter;
        protected readonly ILocalisationService _contentLocalisationService;
        protected readonly ICacheContext _contentCacheContext;

        private string _contentUrl;
        private string _ietfLanguageTagOverride;
        private Models.Content _content;
        private ContentViewModel _currentContentViewModel;
        private ErrorContentViewModel _errorContentViewModel;
        private SocialViewModel _socialViewModel;
        private MentionsUserListViewModel _mentionsUserListViewModel;
        private AcknowledgementContentViewModel _acknowledgementContentViewModel;
        private ImageViewModel _featuredImage;
        private ContentType _itemContentType;
        private DateTimeOffset? _timeStamp;
        private SocialComment _deepLinkComment;
        private bool _loadingNewContent;
        private bool _unreadNotifications;
        private int _unreadNotificationCount;

        public ContentViewModel(IViewModelFactory viewModelFactory, ITabApiService apiService, IChangeableCommandFactory commandFactory, IInsightsService insightsService, IAnalyticsService analyticsService, INavigationService navigationService, IAppBadgeIconSetter appBadgeIconSetter, ILocalisationService localisationService, ICacheContext cacheContext)
        {
            _viewModelFactory = viewModelFactory;
            _contentApiService = apiService;
            _contentInsightsService = insightsService;
            _contentAnalyticsService = analyticsService;
            _navigationService = navigationService;
            _appBadgeIconSetter = appBadgeIconSetter;
            _contentLocalisationService = localisationService;
            _contentCacheContext = cacheContext;

            _currentContentViewModel = this;

            LoadContentCommand = commandFactory?.CreateAsync(GetContent);
            NavigateToNotificationCenterCommand = commandFactory?.CreateAsync(NavigateToNotificationCenter);
            GetNotificationCountCommand = commandFactory?.CreateAsync(GetNotificationCount);
            NavigateToSearchCommand = commandFactory?.CreateAsync(NavigateToSearch);
        }

        /// <summary>
        /// For view models made for one known content URL, outside the container.
        /// </summary>
        protected ContentViewModel(string contentUrl)
        {
            _currentContentViewModel = this;
            _contentUrl = contentUrl;
        }

        public IChangeableAsyncCommand LoadContentCommand { get; }

        public ICommand NavigateToNotificationCenterCommand { get; }

        public ICommand GetNotificationCountCommand { get; }

        /// <summary>
        /// Opens the search of this content's app.
        /// </summary>
        public ICommand NavigateToSearchCommand { get; }

        /// <summary>
        /// True where the content was opened from a search, which then offers no search of its own.
        /// </summary>
        public bool HideSearch { get; private set; }

        public string ContentUrl
        {
            get => _contentUrl;
            protected set => SetProperty(ref _contentUrl, value);
        }

        public Models.Content Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }

        /// <summary>
        /// The view model whose content is on screen; this one unless a host replaces it.
        /// </summary>
        public ContentViewModel CurrentContentViewModel
        {
            get => _currentContentViewModel;
            set => SetProperty(ref _currentContentViewModel, value);
        }

        /// <summary>
        /// Set when the content could not be loaded and nothing cached was shown; cleared by the
        /// next successful load.
        /// </summary>
        public ErrorContentViewModel ErrorContentViewModel
        {
            get => _errorContentViewModel;
            set => SetProperty(ref _errorContentViewModel, value);
        }

        public SocialViewModel SocialViewModel
        {
            get => _socialViewModel;
            set => SetProperty(ref _socialViewModel, value);
        }

        public MentionsUserListViewModel MentionsUserListViewModel
        {
            get => _mentionsUserListViewModel;
            set => SetProperty(ref _mentionsUserListViewModel, value);
        }

        public AcknowledgementContentViewModel AcknowledgementContentViewModel
        {
            get => _acknowledgementContentViewModel;
            set => SetProperty(ref _acknowledgementContentViewModel, value);
        }

        public ImageViewModel FeaturedImage
        {
            get => _featuredImage;
            set => SetProperty(ref _featuredImage, value);
        }

        public ContentType ItemContentType
        {
            get => _itemContentType;
            set => SetProperty(ref _itemContentType, value);
        }

        public DateTimeOffset? TimeStamp
        {
            get => _timeStamp;
            set => SetProperty(ref _timeStamp, value);
        }

        /// <summary>
        /// A comment to open once the content is shown, from a notification or a link.
        /// </summary>
        public SocialComment DeepLinkComment
        {
            get => _deepLinkComment;
            set => SetProperty(ref _deepLinkComment, value);
        }

        /// <summary>
        /// True while content for a new URL is loading; a refresh of the same content leaves it
        /// false.
        /// </summary>
        public bool LoadingNewContent
        {
            get => _loadingNewContent;
            set => SetProperty(ref _loadingNewContent, value);
        }

        public bool UnreadNotifications
        {
            get => _unreadNotifications;
            set => SetProperty(ref _unreadNotifications, value);
        }

        public int UnreadNotificationCount
        {
            get => _unreadNotificationCount;
            set => SetProperty(ref _unreadNotificationCount, value);
        }

        public virtual void Init(ContentNavParams navigationParams)
        {
            if (navigationParams == null)
                return;

            LoadingNewContent = navigationParams.ContentUrl != ContentUrl;
            ContentUrl = navigationParams.ContentUrl;
            ItemContentType = navigationParams.ItemContentType;
            DeepLinkComment = navigationParams.SocialComment;
            _ietfLanguageTagOverride = navigationParams.IetfLanguageTagOverride;
            HideSearch = navigationParams.HideSearch;
        }

        /// <summary>
        /// Completes with the latest content. Every value the stream gives (the cached copy, then
        /// the fresh one) is shown as it arrives. A failure shows the error view only when nothing
        /// was shown yet.
        /// </summary>
        public async Task GetContent()
        {
            if (string.IsNullOrEmpty(ContentUrl))
                return;

            IsBusy = true;
            var shownAny = false;

            try
            {
                await _contentApiService.GetContent(new GetContentRequest
                {
                    ContentUrl = ContentUrl,
                    IetfLanguageTagOverride = _ietfLanguageTagOverride
                })
                .Do(content =>
                {
                    shownAny = true;
                    OnContentLoaded(content);
                })
                .LastOrDefaultAsync()
                .ToTask();

                ErrorContentViewModel = null;
            }
            catch (Exception ex)
            {
                if (!shownAny)
                    ShowError(ex);

                _contentInsightsService?.Report(ex).FireAndForgetSafeAsyncConfigureAwaitFalse();
            }
            finally
            {
                LoadingNewContent = false;
                IsBusy = false;
            }
        }

        /// <summary>
        /// Drops the child view models; subclasses clean up their own rows first.
        /// </summary>
        public virtual void Cleanup()
        {
            SocialViewModel = null;
            ErrorContentViewModel = null;
        }

        private void OnContentLoaded(Models.Content content)
        {
            if (content == null)
                return;

            var isNew = Content == null || Content.Id != content.Id;
            Title = content.Title;
            TimeStamp = content.TimeStamp;
            ItemContentType = content.ContentType;

            // The social view model comes first, so that whoever shows the content finds it.
            if (isNew && content.SocialInfoUrl != null && _viewModelFactory != null)
            {
                SocialViewModel = _viewModelFactory.CreateViewModel<SocialViewModel, SocialNavParams>(new SocialNavParams
                {
                    Content = content,
                    DeepLinkComment = DeepLinkComment
                });
            }

            Content = content;

            if (isNew)
            {
                TrackView(content);
            }
        }

        private void TrackView(Models.Content content)
        {
            if (_contentAnalyticsService == null)
                return;

            _contentAnalyticsService.TrackContentEvent(new AnalyticsContentData
            {
                Client = Device?.GetClient() ?? default,
                ContentId = content.Id,
                ContentTitle = content.Title,
                ContentType = content.ContentType,
                FeaturedImageUrl = content.FeaturedImage?.Url,
                EventType = AnalyticsEventType.View,
                EventOccurredAt = DateTimeOffset.UtcNow
            }).FireAndForgetSafeAsyncConfigureAwaitFalse();
        }

        private void ShowError(Exception ex)
        {
            ErrorContentViewModel = new ErrorContentViewModel
            {
                ErrorTitle = _contentLocalisationService?.Get(LGeneral.Error),
                ErrorMessage = ex.Message,
                RetryButtonText = _contentLocalisationService?.Get(LGeneral.Retry),
                RetryCommand = LoadContentCommand
            };
        }

        private Task NavigateToNotificationCenter()
        {
            var appGuid = new ContentUrl(ContentUrl).AppGuid;
            return _navigationService.NavigateTo<NotificationCenterViewModel, NotificationCenterNavParams>(new NotificationCenterNavParams
            {
                AppGuid = appGuid
            });
        }

        private Task NavigateToSearch()
        {
            return _navigationService.NavigateTo<ContentSearchViewModel, ContentSearchNavParams>(new ContentSearchNavParams
            {
                AppGuid = new ContentUrl(ContentUrl).AppGuid
            });
        }

        /// <summary>
        /// Reads the unread notification groups of this content's app and shows the count on the
        /// app badge.
        /// </summary>
        private async Task GetNotificationCount()
        {
            if (string.IsNullOrEmpty(ContentUrl))
                return;

            try
            {
                var response = await _contentApiService.GetUnreadGroupCount(new ContentUrl(ContentUrl).AppGuid)
                    .LastOrDefaultAsync()
                    .ToTask();
                var count = response?.UnreadGroupCount ?? 0;
                UnreadNotifications = count > 0;
                UnreadNotificationCount = count;
                if (_appBadgeIconSetter != null)
                    await _appBadgeIconSetter.SetAppBadgeIcon(count, _contentLocalisationService?.Get(LGeneral.Notifications));
            }
            catch (Exception ex)
            {
                _contentInsightsService?.Report(ex).FireAndForgetSafeAsyncConfigureAwaitFalse();
            }
        }
    }
}
