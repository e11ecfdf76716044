/*
 * Shows a locker file. When navigation supplies only an id, it first fetches the file's details
 * from the locker API, then hands the parameters to the base file view model.
 */
using System.Threading.Tasks;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavigationParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.ApiServices;

namespace ZendaLio.Portable.ViewModels
{
    public class LockerFileContentViewModel : BaseFileViewModel
    {
        private ILockerApiService _lockerApiService;
        public LockerFileContentViewModel(IExternalFileService externalFileService, ILockerApiService lockerApiService,IDeviceInfoService deviceInfoService, IChangeableCommandFactory commandFactory, IFileWriter fileWriter, IAnalyticsService analyticsService, ILocalisationService localisationService)
            : base(externalFileService, lockerApiService, deviceInfoService, commandFactory, fileWriter, analyticsService, localisationService)
        {
            _lockerApiService = lockerApiService;
        }

        public override async Task NavigatedTo(FileViewModelNavigationParams navParams)
        {
            // The fetch runs only when the parameters exist, no File is set and the id is
            // positive; for example, a LockerFileId of 0 or null skips it.
            if(navParams != null && navParams?.File == null && navParams?.LockerFileId > 0)
            {
                var result = await _lockerApiService.GetLockerFile(navParams.LockerFileId.Value).ConfigureAwait(false);
                // A failed or empty result leaves File null, and the base navigation still runs.
                if (result?.Succeeded == true)
                {
                    if (result?.Result != null)
                    {
                        navParams.File = result.Result.ToFile();
                    }
                }
            }
            await base.NavigatedTo(navParams);
        }
    }
}
