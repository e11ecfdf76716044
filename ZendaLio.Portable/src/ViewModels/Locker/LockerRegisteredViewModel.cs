/*
 * Backs the screen shown once the locker is ready. Init copies the user's display name and picture
 * from the nav params, localised texts fill the title, description and button, and the button's
 * command opens the locker list. Its presentation options are pushed without wrapping the page in
 * a navigation container.
 */
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Locker
{
    using Locker = ZendaLio.Portable.Localisation.Locker;

    public class LockerRegisteredViewModel : BaseViewModel<LockerRegisteredNavParams>
    {
        private readonly INavigationService _navigationService;
        private readonly ILocalisationService _localisationService;

        private string _userDisplayName;
        private string _userProfilePictureUri;

        public LockerRegisteredViewModel(IChangeableCommandFactory commandFactory, INavigationService navigationService, ILocalisationService localisationService, IWeakConnectivity connectivityService)
        {
            _navigationService = navigationService;
            _localisationService = localisationService;
            ConnectivityService = connectivityService;

            // The command wraps NavigateToLockerTask, which returns the navigation task so the
            // async command can await it.
            NavigateToLocker = commandFactory.CreateAsync(NavigateToLockerTask);

            Title = _localisationService.Get(Locker.MyLocker);
        }

        public IAsyncCommand NavigateToLocker { get; set; }

        public string UserDisplayName
        {
            get => _userDisplayName;
            set => SetProperty(ref _userDisplayName, value);
        }

        public string UserProfilePictureUri
        {
            get => _userProfilePictureUri;
            set => SetProperty(ref _userProfilePictureUri, value);
        }

        public string TitleText => _localisationService.Get(Locker.LockerIsReady);

        public string Description1Text => _localisationService.Get(Locker.LockerIsReadyExplanatory);

        public string PrimaryButtonText => _localisationService.Get(Locker.OpenMyLocker);

        /// <summary>
        /// Null nav params leave both user fields null instead of throwing.
        /// </summary>
        public override void Init(LockerRegisteredNavParams navigationParams)
        {
            UserDisplayName = navigationParams?.UserDisplayName;
            UserProfilePictureUri = navigationParams?.UserProfilePictureUri;
        }

        public override IPresentationOptions GetPresentationOptions() => new RemoveLockerPagesNotRegisteredPagePushNavigationPresentationOptions { WrapInNavigationContainer = false };

        /// <summary>
        /// IsBusy is set before navigation starts, and this method does not reset it afterwards.
        /// </summary>
        private System.Threading.Tasks.Task NavigateToLockerTask()
        {
            IsBusy = true;
            return _navigationService.NavigateTo<LockerViewModel>();
        }
    }
}
