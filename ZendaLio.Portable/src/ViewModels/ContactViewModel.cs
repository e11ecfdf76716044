/*
 * Shows one user's contact details in a modal. Init stores the UserViewModel from the navigation
 * parameters and builds a ContactDataViewModel from it. Only the email, phone, job role,
 * department, display name, picture and active flag come from the user, and the address, mobile
 * and website fields are set to null. LoadContactCommand rebuilds the same object from the stored
 * user, and CloseCommand closes the modal through the navigation service.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels
{
    public sealed class ContactViewModel : BaseViewModel<ContactNavParams<UserViewModel>>
    {
        private readonly INavigationService _navigationService;
        private readonly IPermissionService _permissionService;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IPhoneCallService _phoneCallService;
        private readonly IContactService _contactService;
        private readonly IAlertService _alertService;
        private readonly ILocalisationService _localisationService;
        private readonly IViewModelFactory _viewModelFactory;

        /// <summary>
        /// Backing field for ContactDataViewModel. Each load replaces it with a new object instead
        /// of changing the existing one, and it is assigned through SetProperty in the property
        /// setter.
        /// </summary>
        private IContactDataViewModel _contactViewModel;

        /// <summary>
        /// Set only by Init. If it is null, every null-conditional read in LoadContact yields null
        /// and IsActive falls back to false.
        /// </summary>
        internal UserViewModel _user;

        public ContactViewModel(IChangeableCommandFactory commandFactory, INavigationService navigationService, IPermissionService permissionService, IDeviceInfoService deviceInfoService, IPhoneCallService phoneCallService, IContactService contactService, IAlertService alertService, ILocalisationService localisationService, IViewModelFactory viewModelFactory)
        {
            _navigationService = navigationService;
            _permissionService = permissionService;
            _deviceInfoService = deviceInfoService;
            _phoneCallService = phoneCallService;
            _contactService = contactService;
            _alertService = alertService;
            _localisationService = localisationService;
            _viewModelFactory = viewModelFactory;

            // Close returns a Task, so it gets the async command, while LoadContact is void and
            // uses the plain Create overload.
            CloseCommand = commandFactory.CreateAsync(Close);
            LoadContactCommand = commandFactory.Create(LoadContact);
        }

        public ICommand CloseCommand { get; }
        public ICommand LoadContactCommand { get; }

        public IContactDataViewModel ContactDataViewModel
        {
            get => _contactViewModel;

            set => SetProperty(ref _contactViewModel, value);
        }

        public override void Init(ContactNavParams<UserViewModel> navigationParams)
        {
            // The user must be stored before LoadContact runs, because LoadContact reads every
            // profile value from this field.
            _user = navigationParams.Item;
            LoadContact();
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            // Uses the same presentation options as ContentLikesViewModel: a modal wrapped in a
            // navigation container.
            return new PushModalPopAllOtherModalNavigationPresentationOptions { WrapInNavigationContainer = true };
        }

        void LoadContact()
        {
            // Each call builds a fresh object from six injected services. The featured image is
            // created through the view model factory with an Image whose Url is the user's
            // ProfilePictureUrl, which is null when there is no user. For example, a user with
            // IsActive true gives IsActive true, and a null user gives false through the ??
            // fallback.
            ContactDataViewModel = new ContactDataViewModel(_permissionService, _deviceInfoService, _phoneCallService, _contactService, _alertService, _localisationService)
            {
                Email = _user?.ProfileEmail,
                Mobile = null,
                WebSite = null,
                Telephone = _user?.ProfilePhoneNumber,
                Address1 = null,
                Address2 = null,
                Country = null,
                Location = null,
                FeaturedImage = _viewModelFactory.CreateViewModel<ImageViewModel, ImageNavParams>(new ImageNavParams { Image = new Image { Url = _user?.ProfilePictureUrl } }),
                PostalCode = null,
                StateCounty = null,
                Subtitle = _user?.JobRole,
                DisplayName = _user?.DisplayName,
                TownCity = null,
                ConnectivityService = _connectivityService,
                Device = Device,
                Department = _user?.Department,
                IsActive = _user?.IsActive ?? false
            };
        }

        /// <summary>
        /// The CloseModal task is returned instead of awaited here, so the async command awaits it
        /// directly.
        /// </summary>
        Task Close()
        {
            return _navigationService.CloseModal();
        }
    }
}
