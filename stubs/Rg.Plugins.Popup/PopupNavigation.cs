// Stand-in for Rg.Plugins.Popup (not the real package). Popups are kept on their own stack,
// above the pages of Forms' navigation and modal stacks and apart from them, as the app
// counts them; Forms gives each popup its parent (the application, for resources) and its
// appearing and disappearing. Nothing draws or animates here, so "animate" changes nothing.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation : IPopupNavigation
    {
        static IPopupNavigation _instance;

        public static IPopupNavigation Instance => _instance ?? (_instance = new PopupNavigation());

        readonly List<PopupPage> _popupStack = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack => _popupStack;

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            if (_popupStack.Contains(page))
                throw new InvalidOperationException("The page is already on the popup stack.");

            page.Parent = Application.Current;
            _popupStack.Add(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            if (_popupStack.Count == 0)
                throw new IndexOutOfRangeException("There is no page on the popup stack.");

            var page = _popupStack[_popupStack.Count - 1];
            _popupStack.Remove(page);
            page.SendDisappearing();
            page.Parent = null;
            return Task.CompletedTask;
        }

        public async Task PopAllAsync(bool animate = true)
        {
            while (_popupStack.Count > 0)
                await PopAsync(animate);
        }
    }
}
