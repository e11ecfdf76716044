/*
 * States of a toggle button, stored as int with Unset as the zero default.
 */
#region Using Directives


#endregion

namespace ZendaLio.Portable
{
    public enum ToggleButtonState : int
    {
        Unset,
        Toggled,
        Untoggled,
        Inactive
    }
}
