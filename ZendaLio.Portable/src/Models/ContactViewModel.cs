using System.Threading.Tasks;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Content;
using System;
using System.Text.RegularExpressions;
using Xamarin.Essentials;

namespace ZendaLio.Portable.Models
{
    public class ContactViewModel : BaseViewModel, IContactViewModel
    {
        /// <summary>
        /// The six services come from the constructor and are held read-only for the view model's
        /// lifetime.
        /// </summary>
        private readonly IPermissionService _permissionService;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IPhoneCallService _phoneCallService;
        private readonly IContactService _contactService;
        private readonly IAlertService _alertService;
        private readonly ILocalisationService _localisationService;

        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string WebSite { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string TownCity { get; set; }
        public string StateCounty { get; set; }
        public string Country { get; set; }
        public string PostalCode { get; set; }
        public string DisplayName { get; set; }
        public string Subtitle { get; set; }
        public string Department { get; set; }
        public Location Location { get; set; }
        public ImageViewModel FeaturedImage { get; set; }
        public bool IsActive { get; set; }

        /// <summary>
        /// True when any of the six address parts has non-whitespace text; Location plays no part
        /// in it.
        /// </summary>
        public bool ShowAddress => !string.IsNullOrWhiteSpace(Address1) ||
                                   !string.IsNullOrWhiteSpace(Address2) ||
                                   !string.IsNullOrWhiteSpace(TownCity) ||
                                   !string.IsNullOrWhiteSpace(StateCounty) ||
                                   !string.IsNullOrWhiteSpace(Country) ||
                                   !string.IsNullOrWhiteSpace(PostalCode);
        public bool HasPhoneNumber => !string.IsNullOrWhiteSpace(Telephone) ||
                                      !string.IsNullOrWhiteSpace(Mobile);
        /// <summary>
        /// Email counts here but not in HasPhoneNumber.
        /// </summary>
        public bool HasPhoneNumberOrEmail => !string.IsNullOrWhiteSpace(Email) ||
                                             HasPhoneNumber;

        public ContactViewModel(IPermissionService permissionService,
                                IDeviceInfoService deviceInfoService,
                                IPhoneCallService phoneCallService,
                                IContactService contactService,
                                IAlertService alertService,
                                ILocalisationService localisationService)
        {
            _permissionService = permissionService;
            _deviceInfoService = deviceInfoService;
            _phoneCallService = phoneCallService;
            _contactService = contactService;
            _alertService = alertService;
            _localisationService = localisationService;
        }

        /// <summary>
        /// IsNullOrEmpty is used here, so a whitespace-only Telephone counts as set even though
        /// HasPhoneNumber ignores it. Without a telephone number, the mobile goes to the
        /// confirmation alert whether or not it is set.
        /// </summary>
        public async Task CallContact()
        {
            if (!string.IsNullOrEmpty(Telephone))
            {
                if (!string.IsNullOrEmpty(Mobile))
                {
                    // Each entry is a localised label, a colon and the number, and the menu's
                    // answer is matched back against these two strings exactly.
                    var actions = new string[]
                    {
                        $"{_localisationService.Get(General.Telephone)}: {Telephone}", $"{_localisationService.Get(General.MobileNumberLabel)}: {Mobile}"
                    };

                    var response = await _alertService.DisplayContextMenu(null, actions);
                    // A null response makes this lifted comparison false, so nothing is dialled;
                    // an answer matching neither entry also dials nothing.
                    if (response?.Length > 4)
                    {
                        if (response == actions[0])
                        {
                            PhoneCallHandler();
                        }
                        else if (response == actions[1])
                        {
                            MobileCallHandler();
                        }
                    }
                }
                else
                {
                    ShowPhoneAlertMessage(Telephone);
                }
            }
            else
            {
                ShowPhoneAlertMessage(Mobile);
            }
        }

        /// <summary>
        /// Being async void, it lets CallContact finish before the alert is answered or the call is
        /// placed.
        /// </summary>
        public async void ShowPhoneAlertMessage(string PhoneNumber)
        {
            if (!await _alertService.DisplayStandardAlert($"{_localisationService.Get(General.AreYouSureYouWantToCall)}{PhoneNumber}", _localisationService.Get(General.Ok), _localisationService.Get(General.Cancel)))
            {
                return;
            }

            // The number is compared to Telephone first, so when both fields hold the same string
            // the telephone handler runs.
            if (PhoneNumber == Telephone)
            {
                PhoneCallHandler();
            }
            else if (PhoneNumber == Mobile)
            {
                MobileCallHandler();
            }
        }

        public void PhoneCallHandler()
        {
            // Every run of whitespace is removed, so "07 12 34" is dialled as "071234".
            string cleanNumber = Regex.Replace(Telephone, @"\s+", "");
            _phoneCallService.MakeCall(cleanNumber);
        }

        public void MobileCallHandler()
        {
            string cleanNumber = Regex.Replace(Mobile, @"\s+", "");
            _phoneCallService.MakeCall(cleanNumber);
        }

        public void EmailHandler()
        {
            // Email is appended as it stands, with no trimming or encoding.
            _deviceInfoService.OpenUri("mailto:" + Email);
        }

        public void WebHandler()
        {
            string sWeb = FormatURL(WebSite);
            _deviceInfoService.OpenUri(sWeb);
        }

        public async void AddContactHandler()
        {
            // Without the permission it returns quietly, showing no alert.
            if (!await _permissionService.CheckAndRequestPermissionAsync<Permissions.ContactsWrite>())
                return;

            // AddContact is given this view model itself, and its bool result picks which of the
            // two alerts is shown.
            var operationResult = _contactService.AddContact(this);
            if (!operationResult)
            {
                await _alertService.DisplayDismissiveAlert(_localisationService.Get(General.CouldNotAddThisContact), _localisationService.Get(General.Ok));
            }
            else
            {
                await _alertService.DisplayDismissiveAlert(_localisationService.Get(General.ThisEntryHasBeenAddedToYourContacts), _localisationService.Get(General.Ok));
            }
        }

        private string FormatURL(string webString)
        {
            string x = webString.Substring(0, Math.Min(webString.Length, 4));
            if ((webString.Length > 0) && (x != "http"))
            {
                webString = "http://" + webString;
            }
            return webString;
        }
    }
}
