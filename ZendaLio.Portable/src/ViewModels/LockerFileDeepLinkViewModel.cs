/*
 * A locker file view model used for deep links; it passes the same services to LockerFileViewModel
 * and keeps all of its behaviour.
 */
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.ApiServices;

namespace ZendaLio.Portable.ViewModels
{
    public class LockerFileDeepLinkViewModel : LockerFileViewModel
    {
        public LockerFileDeepLinkViewModel(IExternalFileService externalFileService, ILockerApiService apiService, IDeviceInfoService deviceInfoService, IChangeableCommandFactory commandFactory, IFileWriter fileWriter, IAnalyticsService analyticsService, ILocalisationService localisationService, IViewModelFactory viewModelFactory) : base(externalFileService, apiService, deviceInfoService, commandFactory, fileWriter, analyticsService, localisationService, viewModelFactory)
        {
        }

        /// <summary>
        /// Restates the same presentation as LockerFileViewModel, pushing without a navigation
        /// container.
        /// </summary>
        public override IPresentationOptions GetPresentationOptions() => new RemoveLockerPagesNotFilePushNavigationPresentationOptions() { WrapInNavigationContainer = false };
    }
}
