/*
 * Navigation parameters with two flags: a request was sent, and passcode reset is unavailable.
 */
namespace ZendaLio.Portable.NavigationParams
{
    public class LockerForgotPasscodeNavigationParams : INavigationParams
    {
        public bool HasSentRequest { get; set; }
        public bool PasscodeResetUnavailable { get; set; }
    }
}
