// Stand-in for Rg.Plugins.Popup (not the real package): a popup is a Forms ContentPage that
// PopupNavigation shows above the app's pages.
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        /// <summary>
        /// Whether a tap on the dimmed background outside the content closes the popup.
        /// </summary>
        public bool CloseWhenBackgroundIsClicked { get; set; } = true;
    }
}
