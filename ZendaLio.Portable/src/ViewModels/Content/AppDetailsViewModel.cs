/*
 * Shows app details using the shared content view model behaviour, adding only a typed entry point
 * and its own presentation style.
 */
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Content
{
    public class AppDetailsViewModel : ContentViewModel, IBaseViewModel<AppDetailsNavParams>
    {
        public AppDetailsViewModel(IViewModelFactory viewModelFactory, ITabApiService apiService, IChangeableCommandFactory commandFactory, IInsightsService insightsService, IAnalyticsService analyticsService, INavigationService navigationService, IAppBadgeIconSetter appBadgeIconSetter, ILocalisationService localisationService, ICacheContext cacheContext) : base(viewModelFactory, apiService, commandFactory, insightsService, analyticsService, navigationService, appBadgeIconSetter, localisationService, cacheContext)
        {
        }

        /// <summary>
        /// Typed entry point for AppDetailsNavParams; it does no work of its own and hands the
        /// parameters straight to the base Init.
        /// </summary>
        public void Init(AppDetailsNavParams navigationParams)
        {
            base.Init(navigationParams);
        }

        /// <summary>
        /// Chooses the push-failed-catch presentation options instead of whatever the base class
        /// would supply.
        /// </summary>
        public override IPresentationOptions GetPresentationOptions()
        {
            return new PushFailedCatchNavigationPresentationOptions();
        }
    }
}
