/*
 * Display states of a toggle button; Unset is the zero default.
 */
namespace ZendaLio.Portable.Models
{
    public enum ToggleButtonState
    {
        Unset,
        Toggled,
        Untoggled,
        Inactive
    }
}
