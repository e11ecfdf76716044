/*
 * Contact details bound to a view, together with the actions a user can take on them. Visibility
 * flags are derived from which text fields are non-blank. CallContact either confirms the single
 * available number or offers a menu of both numbers, and then dials through CallHandler, which
 * strips whitespace first. EmailHandler opens a mailto link, and AddContactHandler asks for
 * write-contacts permission before passing this instance to the contact service. Failures and
 * results are reported to the user through localized alerts.
 */
using System.Text.RegularExpressions;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Portable.Models
{
    public sealed class ContactDataViewModel : BaseViewModel, IContactDataViewModel
    {
        private readonly IPermissionService _permissionService;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IPhoneCallService _phoneCallService;
        private readonly IContactService _contactService;
        private readonly IAlertService _alertService;
        private readonly ILocalisationService _localisationService;

        public ContactDataViewModel(IPermissionService permissionService,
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
        /// True when any one of the six address parts has non-whitespace text; Location plays no
        /// part.
        /// </summary>
        public bool ShowAddress =>
            !string.IsNullOrWhiteSpace(Address1) ||
            !string.IsNullOrWhiteSpace(Address2) ||
            !string.IsNullOrWhiteSpace(TownCity) ||
            !string.IsNullOrWhiteSpace(StateCounty) ||
            !string.IsNullOrWhiteSpace(Country) ||
            !string.IsNullOrWhiteSpace(PostalCode);
        public bool HasPhoneNumber =>
           !string.IsNullOrWhiteSpace(Telephone) || !string.IsNullOrWhiteSpace(Mobile);

        /// <summary>
        /// Builds on HasPhoneNumber, so a single non-blank phone number or email makes it true.
        /// </summary>
        public bool HasPhoneNumberOrEmail =>
            !string.IsNullOrWhiteSpace(Email) || HasPhoneNumber;

        /// <summary>
        /// When Telephone is empty the Mobile number is confirmed, and when Mobile is empty the
        /// Telephone number is. When both are present, a menu of labelled entries is shown and the
        /// picked one is called. These checks use IsNullOrEmpty, so a whitespace-only number counts
        /// as present here.
        /// </summary>
        public async Task CallContact()
        {
            if (string.IsNullOrEmpty(Telephone))
            {
                await this.ShowPhoneAlertMessage(this.Mobile);
            }
            else if (string.IsNullOrEmpty(Mobile))
            {
                await this.ShowPhoneAlertMessage(this.Telephone);
            }
            else
            {
                var actions = new[]
                {
                    $"{_localisationService.Get(General.Telephone)}: {Telephone}",
                    $"{_localisationService.Get(General.MobileNumberLabel)}: {Mobile}",
                };

                // The returned label is matched back against the array; any other result, such as
                // cancelling, matches neither entry and places no call.
                var action = await _alertService.DisplayContextMenu(null, actions);

                if (action == actions[0])
                {
                    this.CallHandler(this.Telephone);
                }
                else if (action == actions[1])
                {
                    this.CallHandler(this.Mobile);
                }
            }
        }

        /// <summary>
        /// The prompt is the localized question with the number appended directly. Declining
        /// returns without placing a call.
        /// </summary>
        public async Task ShowPhoneAlertMessage(string phoneNumber)
        {
            var confirmed = await _alertService.DisplayStandardAlert(
                                _localisationService.Get(General.AreYouSureYouWantToCall) + phoneNumber,
                                _localisationService.Get(General.Ok),
                                _localisationService.Get(General.Cancel));

            if (!confirmed)
            {
                return;
            }

            this.CallHandler(phoneNumber);
        }

        /// <summary>
        /// Removes all whitespace before dialing, so "01 23 45" becomes "012345". A null number is
        /// ignored.
        /// </summary>
        private void CallHandler(string numberToCall)
        {
            if (numberToCall == null)
            {
                return;
            }

            var number = Regex.Replace(numberToCall, @"\s+", "");

            _phoneCallService.MakeCall(number);
        }

        /// <summary>
        /// Opens a mailto URI through the device; a null Email gives just "mailto:". On failure it
        /// shows a generic error, and in either case it returns the result of opening the URI.
        /// </summary>
        public async Task<bool> EmailHandler()
        {
            var success = await _deviceInfoService.OpenUri("mailto:" + this.Email);

            if (!success)
            {
                await _alertService.DisplayDismissiveAlert(
                    _localisationService.Get(General.UnexpectedError),
                    _localisationService.Get(General.Ok));
            }

            return success;
        }

        /// <summary>
        /// Returns void, so callers cannot await its completion.
        /// </summary>
        public async void AddContactHandler()
        {
            // Stops silently if write-contacts permission is not granted.
            var permissionGranted = await _permissionService.CheckAndRequestPermissionAsync(DevicePermission.ContactsWrite);

            if (!permissionGranted)
            {
                return;
            }

            // Passes this view model itself to the contact service; the boolean result chooses
            // between the failure and success messages.
            var success =_contactService.AddContact(this);

            if (!success)
            {
                await _alertService.DisplayDismissiveAlert(
                    _localisationService.Get(General.CouldNotAddThisContact),
                    _localisationService.Get(General.Ok));
            }
            else
            {
                await _alertService.DisplayDismissiveAlert(
                    _localisationService.Get(General.ThisEntryHasBeenAddedToYourContacts),
                    _localisationService.Get(General.Ok));
            }
        }
    }
}
