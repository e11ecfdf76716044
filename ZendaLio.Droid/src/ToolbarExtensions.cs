/*
 * Toggles a toolbar's shadow through its elevation, setting it to Styles.DefaultElevation or to
 * zero. Both methods do nothing when the toolbar is null, for example after a GetRootToolbar
 * lookup finds no toolbar.
 */
using AndroidX.AppCompat.Widget;
using ZendaLio.Forms.Views;
using ZendaLio.Droid;

namespace ZendaLio.Droid
{
    public static class ToolbarExtensions
    {
        public static void AddShadow(this Toolbar toolbar)
        {
            if (toolbar == null)
            {
                return;
            }

            toolbar.Elevation = (float)Styles.DefaultElevation;
        }

        public static void RemoveShadow(this Toolbar toolbar)
        {
            if (toolbar == null)
            {
                return;
            }

            toolbar.Elevation = 0;
        }
    }
}
