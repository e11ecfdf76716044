/*
 * Lists the outcomes of setting up a password: five password-rule failures, account-state
 * failures, success, or server error.
 */
namespace ZendaLio.Portable.Services
{
    public enum SetupPasswordResult
    {
        TooShort,
        NoLowercase,
        NoUppercase,
        NoSpecialCharacter,
        NoDigit,
        DetailsInvalid,
        UserNotFound,
        UserInactive,
        UserLockedOut,
        AlreadyConfirmed,
        Valid,
        ServerError
    }
}
