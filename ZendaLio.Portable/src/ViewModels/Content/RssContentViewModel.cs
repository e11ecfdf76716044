/*
 * Shows a single RSS item as web content. Init copies the item's URL, title, featured image and
 * internal-view flag from the navigation parameters before it calls the base Init. The page is
 * presented with PushFailedCatchNavigationPresentationOptions.
 */
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Cache;

namespace ZendaLio.Portable.ViewModels.Content
{
    public class RssContentViewModel :
        WebContentViewModel, IBaseViewModel<RssContentNavParams>
    {
        public RssContentViewModel(IWebBrowserService webBrowserService, IViewModelFactory viewModelFactory, ITabApiService apiService, IChangeableCommandFactory commandFactory, IInsightsService insightsService,
            IAnalyticsService analyticsService, INavigationService navigationService, IAppBadgeIconSetter appBadgeIconSetter, ILocalisationService localisationService, ICacheContext cacheContext)
            : base(webBrowserService, viewModelFactory, apiService, commandFactory, insightsService, analyticsService, navigationService, appBadgeIconSetter, localisationService, cacheContext)
        {
        }

        public void Init(RssContentNavParams rssContentNavParams)
        {
            // These values can be replaced later: the Content handler in WebContentViewModel
            // rewrites WebUrl and the internal-view flag whenever a non-null Content is announced.
            WebUrl = rssContentNavParams.WebUrl;
            Title = rssContentNavParams.Title;
            FeaturedImage = rssContentNavParams.FeaturedImage;
            OpenInternalWebView = rssContentNavParams.OpenInternalWebView;
            
            base.Init(rssContentNavParams);
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            return new PushFailedCatchNavigationPresentationOptions();
        }
    }
}
