/*
 * Adapts the Rg.Plugins.Popup navigation to ITabPopupNavigation by forwarding the count, push and
 * pop-all calls unchanged.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;

namespace ZendaLio.Forms.Presentation
{
    /// <summary>
    /// ITabPopupNavigation over the Rg.Plugins.Popup navigation.
    /// </summary>
    public class TabPopupNavigation : ITabPopupNavigation
    {
        private readonly IPopupNavigation _popupNavigation;

        public TabPopupNavigation(IPopupNavigation popupNavigation)
        {
            _popupNavigation = popupNavigation;
        }

        public int PopupStackCount()
        {
            // A count of zero means no popup is showing.
            return _popupNavigation.PopupStack.Count;
        }

        public Task PopAllAsync(bool animate)
        {
            // The returned task completes when the popup library finishes popping, with animation
            // if requested.
            return _popupNavigation.PopAllAsync(animate);
        }

        public Task PushAsync(PopupPage page, bool animate)
        {
            return _popupNavigation.PushAsync(page, animate);
        }
    }
}
