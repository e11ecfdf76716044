using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The navigation page that a modal page is wrapped in, so that it has a bar of its own.
    /// </summary>
    public class CustomNavigationPage : NavigationPage
    {
        public CustomNavigationPage(Page root) : base(root)
        {
            SetDynamicResource(BarBackgroundColorProperty, "BarBackgroundColor");
            SetDynamicResource(BarTextColorProperty, "BarTextColor");
        }
    }
}
