/*
 * Builds a contact view model from one user's profile when the page is constructed and builds a
 * new one each time the load command runs. The close command asks the navigation service to
 * dismiss the modal page. The services held in fields are passed to every new contact view model,
 * and each replacement goes through the ContactViewModel property so that bound views are told
 * about it.
 */
using System.Threading.Tasks;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Content;
using System.Windows.Input;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Contact page for one user, filled from the user's profile fields; fields the profile does
    /// not hold are set to null.
    /// </summary>
    public class ContactPageViewModel : BaseViewModel
    {
        /// <summary>
        /// These services are kept only to be passed to each new Models.ContactViewModel; this
        /// class calls only the navigation service itself.
        /// </summary>
        readonly INavigationService _navigationService;
        readonly IPermissionService _permissionService;
        readonly IDeviceInfoService _deviceInfoService;
        readonly IPhoneCallService _phoneCallService;
        readonly IContactService _contactService;
        readonly IAlertService _alertService;
        readonly ILocalisationService _localisationService;

        /// <summary>
        /// Backing field for ContactViewModel. It is written only through the property setter, so
        /// each replacement goes through SetProperty.
        /// </summary>
        private IContactViewModel _contactViewModel;
        /// <summary>
        /// Source of every profile value copied into the contact view model. It is set only in the
        /// constructor, so each reload copies the same user again.
        /// </summary>
        private UserViewModel _user;

        public ContactPageViewModel(
            UserViewModel user,
            IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            IPermissionService permissionService,
            IDeviceInfoService deviceInfoService,
            IPhoneCallService phoneCallService,
            IContactService contactService,
            IAlertService alertService,
            ILocalisationService localisationService)
        {
            _navigationService = navigationService;
            _permissionService = permissionService;
            _deviceInfoService = deviceInfoService;
            _phoneCallService = phoneCallService;
            _contactService = contactService;
            _alertService = alertService;
            _localisationService = localisationService;
            _user = user;

            // Close only dismisses the modal page; no contact state is saved.
            CloseCommand = commandFactory.Create(async () =>
            {
                await Close();
            });

            // Each time the command fires it runs a full rebuild, so repeated runs each discard
            // the current contact view model and make a new one.
            LoadContactCommand = commandFactory.Create(LoadContact);

            // Built at once so the page has content before the load command runs. This copy uses a
            // new OnlineConnectivityService, while SetContactViewModel uses the connectivity
            // service field.
            ContactViewModel = new Models.ContactViewModel(_permissionService, _deviceInfoService, _phoneCallService, _contactService, _alertService, _localisationService)
            {
                Email = _user.ProfileEmail,
                Mobile = null,
                WebSite = null,
                Telephone = _user.ProfilePhoneNumber,
                Address1 = null,
                Address2 = null,
                Country = null,
                Location = null,
                FeaturedImage = new ImageViewModel(new Image
                {
                    Url =
                            _user.ProfilePictureUrl
                }),
                PostalCode = null,
                StateCounty = null,
                Subtitle = _user.JobRole,
                DisplayName = _user.DisplayName,
                TownCity = null,
                ConnectivityService = new OnlineConnectivityService(),
                Device = this.Device,
                Department = _user.Department,
                IsActive = _user.IsActive
            };
        }

        /// <summary>
        /// Replaces the contact view model with a new one built from the same user, which raises a
        /// property change through SetProperty.
        /// </summary>
        private void SetContactViewModel()
        {
            // This mapping matches the one in the constructor field for field, apart from the
            // connectivity service. A change to which profile value feeds which contact field must
            // be made in both places, or the first view and the reloaded view will differ.
            ContactViewModel = new Models.ContactViewModel(_permissionService, _deviceInfoService, _phoneCallService, _contactService, _alertService, _localisationService)
            {
                Email = _user.ProfileEmail,
                Mobile = null,
                WebSite = null,
                Telephone = _user.ProfilePhoneNumber,
                Address1 = null,
                Address2 = null,
                Country = null,
                Location = null,
                FeaturedImage = new ImageViewModel(new Image
                {
                    Url =
                            _user.ProfilePictureUrl
                }),
                PostalCode = null,
                StateCounty = null,
                Subtitle = _user.JobRole,
                DisplayName = _user.DisplayName,
                TownCity = null,
                ConnectivityService = _connectivityService,
                Device = this.Device,
                Department = _user.Department,
                IsActive = _user.IsActive
            };
        }

        /// <summary>
        /// Public, so it can be called directly as well as through LoadContactCommand, with the
        /// same effect either way.
        /// </summary>
        public void LoadContact()
        {
            SetContactViewModel();
        }

        /// <summary>
        /// Awaits CloseModal, so the close command's delegate finishes only after the navigation
        /// service has finished closing the modal.
        /// </summary>
        private async Task Close()
        {
            await _navigationService.CloseModal();
        }

        #region "Command"


        /// <summary>
        /// Get-only and assigned once in the constructor, so bindings never need to watch it for
        /// change.
        /// </summary>
        public ICommand CloseCommand
        {
            get;
        }

        public ICommand LoadContactCommand
        {
            get;
        }    

        /// <summary>
        /// Each load puts a new instance here, so views must read its members through this property
        /// rather than keep the old object.
        /// </summary>
        public IContactViewModel ContactViewModel
        {
            get
            {
                return _contactViewModel;
            }
            set
            {
                // Storing through SetProperty rather than writing the field directly is what lets
                // bindings learn of the replacement.
                SetProperty(ref _contactViewModel, value);
            }
        }        
        #endregion
    }
}
