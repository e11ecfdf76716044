/*
 * Shared colours for confirm and cancel actions, built from fixed RGB values.
 */
using System.Drawing;

namespace ZendaLio.Portable
{
    public static class Colors
    {
        public static Color ConfirmAction = Color.FromArgb(252, 63, 61);
        public static Color CancelAction = Color.FromArgb(84, 134, 229);
    }
}
