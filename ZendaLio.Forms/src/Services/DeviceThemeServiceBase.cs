/*
 * Base for theme services that remembers the last title-bar and background color strings so a
 * subclass can skip recoloring, and applies a title-bar color with black or white text to app
 * resources and Styles.
 */
using Xamarin.Forms;
using ZendaLio.Forms.Extensions;
using ZendaLio.Portable.Services;
using ZendaLio.Forms.Views;
using Xamarin.Forms.PlatformConfiguration;

namespace ZendaLio.Forms.Services
{
    public abstract class DeviceThemeServiceBase
    {
        protected string _previousTitleBarColor;
        protected string _previousBackgroundColor;

        /// <summary>
        /// Stores both strings when it returns true, so repeating the same pair afterward returns
        /// false.
        /// </summary>
        protected bool ShouldUpdateTitleBarColorOrBackgroundColor(string titleBarColor, string backgroundColor)
        {
            // If current and incoming strings are the same, we don't recolor navbar
            if (titleBarColor != _previousTitleBarColor || backgroundColor != _previousBackgroundColor)
            {
                _previousTitleBarColor = titleBarColor;
                _previousBackgroundColor = backgroundColor;
                return true;
            }

            return false;
        }

        protected void SetTitleBarColor(Color color)
        {
            // Light bar colors get black text and all others get white.
            var textColor = color.IsLight() ? Color.Black : Color.White;

            Application.Current.Resources["BarBackgroundColor"] = color;
            Application.Current.Resources["BarTextColor"] = textColor;

            Styles.BarBackgroundColor = color;
            Styles.BarTextColor = textColor;

            Styles.UpdateBrandedButtonColor();
        }
    }
}
