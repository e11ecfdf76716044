using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using ZendaLio.Portable;

namespace ZendaLio.Forms.Views
{
    public static class ThicknessExtensions
    {
        /// <summary>
        /// Adds the main page's safe-area insets on the given sides, so the view clears a notch;
        /// platforms without safe-area insets leave the thickness as it is.
        /// </summary>
        public static Thickness ToSafeMargin(this Thickness thickness, DirectionalConstraint sides)
        {
            var page = Xamarin.Forms.Application.Current?.MainPage;
            if (page == null || Device.RuntimePlatform != Device.iOS)
                return thickness;

            var insets = page.On<iOS>().SafeAreaInsets();

            return new Thickness(
                thickness.Left + (sides.HasFlag(DirectionalConstraint.Left) ? insets.Left : 0),
                thickness.Top + (sides.HasFlag(DirectionalConstraint.Top) ? insets.Top : 0),
                thickness.Right + (sides.HasFlag(DirectionalConstraint.Right) ? insets.Right : 0),
                thickness.Bottom + (sides.HasFlag(DirectionalConstraint.Bottom) ? insets.Bottom : 0));
        }
    }
}
