/*
 * Prepares a web page for display, either in an in-app view or in an external browser. When
 * Content changes to a non-null value, the handler works out and checks the page URL, sets the
 * internal-view flag, and adds the cached token to URLs that IsTabUrl accepts when they are shown
 * internally. The open-browser command can run only while WebUrl is set; it opens WebUrl through
 * the browser service and then navigates back. PostFormUrl applies the same token rule to a form
 * address.
 */
using System;
using System.Text.RegularExpressions;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using Flurl;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.ViewModels.Content
{
    using General = ZendaLio.Portable.Localisation.General;
    public class WebContentViewModel : ContentViewModel
    {
        private ILocalisationService _localisationService;
        private readonly ICacheContext _cacheContext;
        private readonly string _webClosedMessage;
        private IChangeableCommand _openWebBrowserCommand;
        private bool _openInternalWebView;
        private string _postFormUrl;

        public WebContentViewModel(IWebBrowserService webBrowserService, IViewModelFactory viewModelFactory, ITabApiService apiService, IChangeableCommandFactory commandFactory, IInsightsService insightsService,
            IAnalyticsService analyticsService, INavigationService navigationService, IAppBadgeIconSetter appBadgeIconSetter, ILocalisationService localisationService, ICacheContext cacheContext)
            : base(viewModelFactory, apiService, commandFactory, insightsService, analyticsService, navigationService, appBadgeIconSetter, localisationService, cacheContext)
        {
            _localisationService = localisationService;
            _cacheContext = cacheContext;

            // The message is localised once, at construction, and stored in a read-only field.
            _webClosedMessage = _localisationService.Get(General.TheWebpageIsNowClosedPleaseSelectAnItemFromTheMainMenu);
            PropertyChanged += WebContentViewModel_PropertyChanged;
            _openWebBrowserCommand = commandFactory.Create(async () =>
            {
                if (navigationService.IsOnRootPage())
                {
                    // Matches /api/app/ followed by an id of 32 hex digits in 8-4-4-4-12 groups,
                    // with optional hyphens and optional braces or parentheses. The id may be
                    // followed by Content or Content/Index and a number. For example,
                    // /api/app/<id>/Content/Index/42 gives ContentId 42.
                    var metadataContentIdRegex = new Regex(@"/api/app/(?<AppGuid>[{(]?[0-9A-F]{8}[-]?(?:[0-9A-F]{4}[-]?){3}[0-9A-F]{12}[)}]?)/?(?:Content(?:/Index)?/?(?<ContentId>\d+))?",
                        RegexOptions.IgnoreCase);

                    // Regex.Match throws if ContentUrl is null, which ends the command before the
                    // browser opens.
                    var match = metadataContentIdRegex.Match(ContentUrl);

                    if (match.Success)
                    {
                        Group contentIdgroup = match.Groups["ContentId"];
                        if (contentIdgroup.Success)
                        {
                            // If the id has more digits than an int can hold, int.Parse throws.
                            // Otherwise, from the root page, the app goes to its home page before
                            // the browser opens.
                            int contentId = int.Parse(contentIdgroup.Value);
                            navigationService.NavigateToAppHome();
                        }
                    }
                }

                // Opening the browser is awaited before this page navigates back.
                await webBrowserService.OpenWebBrowser(WebUrl);
                await navigationService.GoBack(false);
            }, () => !string.IsNullOrEmpty(WebUrl));
        }

        public System.Windows.Input.ICommand OpenWebBrowser => _openWebBrowserCommand;

        public string WebClosedMessage => _webClosedMessage;

        public bool OpenInternalWebView
        {
            get
            {
                return _openInternalWebView;
            }
            set
            {
                _openInternalWebView = value;
            }
        }
        
        public string WebUrl { get; set; }

        public string PostFormUrl
        {
            get { return  _postFormUrl;  }
            set
            {
                // new Uri throws on a relative or malformed non-empty value. For URLs that
                // IsTabUrl accepts, SetQueryParam writes the cached token as the token parameter,
                // replacing any existing one.
                if (!string.IsNullOrEmpty(value) && new Uri(value).IsTabUrl())
                {
                    var uri = new Url(value);
                    uri.SetQueryParam("token", _cacheContext.InMemoryCache.Get("Token"));
                    value = uri;
                }
                SetProperty(ref _postFormUrl, value);
            }
        }
        
        private void WebContentViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //When the Content property has been get in the base class
            //assign need local properties from the content, and set the corresponding logic
            if (e.PropertyName != nameof(Content) || Content == null)
                return;

            string url = null;

            var webContent = Content as WebContent;
            if (webContent != null)
                url = webContent.WebUrl;

            // For RssContent, ContentUrl overrides any WebUrl taken above.
            if (Content is RssContent rssContent)
                url = rssContent.ContentUrl;

            if (string.IsNullOrEmpty(url))
                throw new Exception(_localisationService.Get(Errors.WebUrlMustNotBeEmpty));

            if (!url.StartsWith("http", StringComparison.CurrentCultureIgnoreCase))
                url = "http://" + url;

            if (Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                Regex.Replace(url, @"\s+", string.Empty);
                WebUrl = url;
            }
            else
            {
                throw new Exception(_localisationService.Get(Errors.InvalidUrl));
            }

            // The internal view is used unless the content is WebContent with UseExternalBrowser
            // set to true; a null setting counts as internal.
            _openInternalWebView = (webContent == null || webContent.UseExternalBrowser != true);

            Uri uri;
            // Only internal views of URLs that IsTabUrl accepts get the token parameter. Pages
            // opened externally keep the bare URL.
            if (_openInternalWebView && Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsTabUrl())
            {
                var weburi = new Url(WebUrl);
                weburi.SetQueryParam("token", _cacheContext.InMemoryCache.Get("Token"));
                WebUrl = weburi;
            }
        }
    }
}
