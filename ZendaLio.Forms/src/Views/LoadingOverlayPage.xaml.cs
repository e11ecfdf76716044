/*
 * Popup page that borrows its title bar colour from the application's current main page instead of
 * setting its own.
 */
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views
{
    public partial class LoadingOverlayPage : Rg.Plugins.Popup.Pages.PopupPage, IHasTitleBarColour
    {
        public LoadingOverlayPage()
        {
            InitializeComponent();
        }

        public string TitleBarColor {
            get {
                // Null when there is no current application or main page, or the main page doesn't
                // implement the interface.
                var page = Xamarin.Forms.Application.Current?.MainPage as IHasTitleBarColour;
                return page?.TitleBarColor;
            }
        }
    }
}
