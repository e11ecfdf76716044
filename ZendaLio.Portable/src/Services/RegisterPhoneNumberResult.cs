/*
 * Declares two result enums: outcomes of phone-number registration and SMS verification, and
 * outcomes of starting SMS recovery.
 */
namespace ZendaLio.Portable.Services
{
	public enum RegisterPhoneNumberResult
	{
		PasswordIncorrect,
		DetailsInvalid,
		UserNotFound,
		UserLockedOut,
		UserInactive,
		AlreadyRegistered,
		PhoneNumberTaken,
		Valid,
		ServerError,
		InvalidPhoneNumber,
		PhoneNumberAlreadyAssociatedWithThisAccount
    }

    public enum SmsRecoveryResult
    {
        Success,
        RecoveryMethodNotAvailable,
        ServerError
    }
}
