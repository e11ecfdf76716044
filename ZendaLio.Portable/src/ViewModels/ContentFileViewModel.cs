/*
 * A concrete file view model that adds no behaviour of its own; its constructor only forwards its
 * eight services to BaseFileViewModel.
 */
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    public class ContentFileViewModel : BaseFileViewModel
    {
        public ContentFileViewModel(IExternalFileService externalFileService, ITabApiService apiService, IDeviceInfoService deviceInfoService, IChangeableCommandFactory commandFactory, IFileWriter fileWriter, IAnalyticsService analyticsService, ILocalisationService localisationService, IViewModelFactory viewModelFactory)
            : base(externalFileService, apiService, deviceInfoService, commandFactory, fileWriter, analyticsService, localisationService, viewModelFactory)
        {
        }
    }
}
