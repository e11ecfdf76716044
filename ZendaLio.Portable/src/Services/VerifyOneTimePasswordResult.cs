/*
 * Lists the outcomes of checking a one-time password, including already verified.
 */
namespace ZendaLio.Portable.Services
{
    public enum VerifyOneTimePasswordResult
    {
        DetailsInvalid,
        UserNotFound,
        LockedOut,
        UserInactive,
        AlreadyVerified,
        Valid,
        ServerError
    }
}
