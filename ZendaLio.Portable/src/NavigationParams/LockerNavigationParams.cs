/*
 * Navigation parameters for the locker: the user's display name and picture URI, password and
 * passcode settings, reset flags, and an optional deep-linked file id.
 */
using ZendaLio.Portable.Models.Locker;

namespace ZendaLio.Portable.NavigationParams
{
    public class LockerNavigationParams : INavigationParams
    {
        public string UserDisplayName { get; set; }
        public string UserProfilePictureUri { get; set; }
        /// <summary>
        /// Unless the caller sets them, a password is required and the passcode state starts at
        /// GetStarted.
        /// </summary>
        public bool PasswordRequired { get; set; } = true;
        public LockerPasscodeState PasscodeState { get; set; } = LockerPasscodeState.GetStarted;
        public int? DeepLinkLockerFileId { get; set; }
        public bool PasscodeResetUnavailable { get; set; }
        public bool HasSentRequest { get; set; }
    }
}
