/*
 * Shows a locker file with the file handling of BaseFileViewModel, fed by the locker API service,
 * and adds typed navigation parameters and its own presentation.
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Polly;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.ApiServices;

namespace ZendaLio.Portable.ViewModels
{
    public class LockerFileViewModel : BaseFileViewModel, IBaseViewModel<LockerFileNavParams>
    {
        public LockerFileViewModel(IExternalFileService externalFileService, ILockerApiService apiService, IDeviceInfoService deviceInfoService, IChangeableCommandFactory commandFactory, IFileWriter fileWriter, IAnalyticsService analyticsService, ILocalisationService localisationService, IViewModelFactory viewModelFactory) : base(externalFileService, apiService,deviceInfoService, commandFactory, fileWriter,analyticsService, localisationService, viewModelFactory)
        {
        }

        /// <summary>
        /// The new Init hides the base one so the type meets
        /// IBaseViewModel&lt;LockerFileNavParams&gt;, and passes the same parameters straight to
        /// the base Init.
        /// </summary>
        public new void Init(LockerFileNavParams navigationParams) => base.Init(navigationParams);

        /// <summary>
        /// WrapInNavigationContainer is false, so the file page is pushed without being wrapped in
        /// its own navigation container.
        /// </summary>
        public override IPresentationOptions GetPresentationOptions() => new RemoveLockerPagesNotFilePushNavigationPresentationOptions() { WrapInNavigationContainer = false };
    }
}
