/*
 * Steps and failures of passcode setup and sign-in; Unset is the zero default.
 */
namespace ZendaLio.Portable.Models.Locker
{
    public enum LockerPasscodeState
    {
        Unset,
        GetStarted,
        GetStartedFailed,
        Authentication,
        AuthenticationFailed,
        LockedOut,
        GetStartedConfirmation,
        GetStartedConfirmationFailed
    }
}
