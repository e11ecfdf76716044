/*
 * Backs the locker welcome page. It greets the user by display name and, from the primary button,
 * navigates to the password page. The display name and profile picture URI it received in Init are
 * passed on to that page. The page title is fetched once in the constructor, while the greeting
 * and button texts are re-read from the localisation service on each access.
 */
using System.Threading.Tasks;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using LockerStrings = ZendaLio.Portable.Localisation.Locker;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Locker
{
    public class LockerGetStartedViewModel : BaseViewModel<LockerGetStartedNavParams>
    {
        private readonly ILocalisationService _localisationService;
        private readonly INavigationService _navigationService;

        private string _userDisplayName;
        private string _userProfilePictureUri;

        public LockerGetStartedViewModel(IChangeableCommandFactory commandFactory, INavigationService navigationService, ILocalisationService localisationService, IWeakConnectivity connectivityService)
        {
            _localisationService = localisationService;
            _navigationService = navigationService;
            ConnectivityService = connectivityService;

            NavigateToPasswordPageCommand = commandFactory.CreateAsync(NavigateToPasswordPage);

            // Resolved once here, so it does not follow later language changes the way the
            // computed text properties can.
            Title = _localisationService.Get(LockerStrings.MyLocker);
        }

        public IAsyncCommand NavigateToPasswordPageCommand { get; set; }

        public string UserDisplayName
        {
            get => _userDisplayName;
            set
            {
                // TitleText embeds the display name, so its change notice follows each name
                // change.
                SetProperty(ref _userDisplayName, value);
                OnPropertyChanged(nameof(TitleText));
            }
        }

        public string UserProfilePictureUri
        {
            get => _userProfilePictureUri;
            set => SetProperty(ref _userProfilePictureUri, value);
        }

        /// <summary>
        /// Example: a localised greeting of Welcome and a display name of Guest gives "Welcome,
        /// Guest! 👋". A null name leaves nothing between the comma and the exclamation mark.
        /// </summary>
        public string TitleText => $"{_localisationService.Get(LockerStrings.Welcome)}, {UserDisplayName}! 👋";

        public string Description1Text => _localisationService.Get(LockerStrings.WelcomeExplanatoryLineBreak);

        public string PrimaryButtonText => _localisationService.Get(LockerStrings.GetStarted);

        public override void Init(LockerGetStartedNavParams navigationParams)
        {
            // Null navigation parameters set both values to null.
            UserDisplayName = navigationParams?.UserDisplayName;
            UserProfilePictureUri = navigationParams?.UserProfilePictureUri;
        }

        public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions();

        private Task NavigateToPasswordPage()
        {
            // IsBusy is set before navigating and is not cleared in this method.
            IsBusy = true;

            // Returns the navigation task unawaited, so the async command's own await covers the
            // whole navigation.
            return _navigationService.NavigateTo<LockerPasswordViewModel, LockerPasswordNavParams>(new LockerPasswordNavParams()
            {
                UserDisplayName = UserDisplayName,
                UserProfilePictureUri = UserProfilePictureUri,
            });
        }
    }
}
