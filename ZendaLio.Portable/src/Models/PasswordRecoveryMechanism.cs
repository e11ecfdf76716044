/*
 * Ways a password can be recovered; None is the zero default.
 */
namespace ZendaLio.Portable.Models
{
    public enum PasswordRecoveryMechanism
    {
        None,
        Sms,
        SmsAndEmail,
        Email
    }
}
