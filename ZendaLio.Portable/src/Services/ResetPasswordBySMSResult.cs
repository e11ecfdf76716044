/*
 * Lists the outcomes of an SMS password reset, with success first and server error last.
 */
namespace ZendaLio.Portable.Services
{
    public enum ResetPasswordBySMSResult
    {
        Success,
        PhoneNumberUnconfirmed,
        UserLockedOut,
        UserInactive,
        UserNotFound,
        PhoneNumberNotRecognised,
        UserIsShared,
        ServerError
    }
}
