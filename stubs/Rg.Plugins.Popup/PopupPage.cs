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

        /// <summary>
        /// Back closes a popup unless the popup handles it (returns true): Forms' own answer would
        /// pop a modal page under it.
        /// </summary>
        protected override bool OnBackButtonPressed() => false;
    }
}
