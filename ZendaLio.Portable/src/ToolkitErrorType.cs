/*
 * Gives each server error code a fallback message through System.ComponentModel's
 * DescriptionAttribute. Members take values by position from zero, so Unspecified is both the
 * first member and the value of default(ToolkitErrorType). Adding a member anywhere but the end
 * renumbers the members after it.
 */
using System.ComponentModel;

namespace ZendaLio.Portable
{
    /// <summary>
    /// Error codes that the server returns; the description is the message shown when the server
    /// sends none.
    /// </summary>
    public enum ToolkitErrorType
    {
        [Description("Something went wrong.")]
        Unspecified,

        [Description("No more acknowledgements can be accepted.")]
        AcknowledgementFull,

        [Description("The user is not known.")]
        UnknownUser,

        [Description("The new password is the same as the old one.")]
        SamePassword,

        [Description("The password is incorrect.")]
        InvalidPassword,

        [Description("No recovery method is available.")]
        RecoveryMethodNotAvailable,

        [Description("The user account is inactive.")]
        UserInactive,

        [Description("The user has not finished onboarding.")]
        UserNotOnboarded,

        [Description("The phone number is not valid.")]
        InvalidPhoneNumber,

        [Description("The phone number is already in use.")]
        PhoneNumberAlreadyInUse,

        [Description("The phone number is already associated with this account.")]
        PhoneNumberAlreadyAssociatedWithThisAccount
    }
}
