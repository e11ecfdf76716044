/*
 * Outcome of a toggle action, with Unset as the zero default.
 */
namespace ZendaLio.Portable.Models
{
    public enum ToggleButtonSuccessState
    {
        Unset,
        Successful,
        Unsuccessful
    }
}
