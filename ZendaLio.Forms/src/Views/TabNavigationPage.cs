using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The navigation page that the app's pages are pushed on; its bar takes the app's bar colours.
    /// </summary>
    public class TabNavigationPage : NavigationPage
    {
        public TabNavigationPage(Page root) : base(root)
        {
            SetDynamicResource(BarBackgroundColorProperty, "BarBackgroundColor");
            SetDynamicResource(BarTextColorProperty, "BarTextColor");
        }
    }
}
