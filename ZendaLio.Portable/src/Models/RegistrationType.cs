/*
 * Ways a user can register; None is the zero default.
 */
namespace ZendaLio.Portable.Models
{
    public enum RegistrationType
    {
        None,
        Email,
        TELVIDOR
    }
}
