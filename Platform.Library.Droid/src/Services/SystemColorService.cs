/*
 * Supplies background, link and body text colours as hex strings, picking dark or light values
 * from the effective app theme.
 */
using ZendaLio.Forms.Views;
using ZendaLio.Portable.Services;
using Xamarin.Forms;

namespace Platform.Library.Droid.Services
{
    public class SystemColorService : ISystemColorService
    {
        public string GetSystemBackgroundColor()
        {
            if (Styles.EffectiveTheme == OSAppTheme.Dark)
            {
                // Fixed six-digit dark value; Color.ToHex in the light branch includes alpha
                // first, so callers get both six- and eight-digit forms.
                return "#121212";
            }
            return Color.White.ToHex();
        }

        public string GetLinkColor()
        {
            return Styles.LinkBlueColor.ToHex();
        }

        public string GetPrimaryBodyColor()
        {
            if (Styles.EffectiveTheme == OSAppTheme.Dark)
            {
                return Styles.PrimaryBodyColorDark.ToHex();
            }

            return Styles.PrimaryBodyColorLight.ToHex();
        }
    }
}
