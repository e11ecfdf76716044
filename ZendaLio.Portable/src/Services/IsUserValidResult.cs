/*
 * Lists the possible outcomes of validating a user's details, including a server error.
 */
namespace ZendaLio.Portable.Services
{
    public enum IsUserValidResult
    {
        DetailsInvalid,
        UserNotFound,
        UserLockedOut,
        UserInactive,
        AlreadyConfirmed,
        Valid,
        ServerError
    }
}
