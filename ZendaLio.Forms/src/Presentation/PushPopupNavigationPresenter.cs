/*
 * Presents pages as popups. Before presenting, any popups already open are popped, and then the
 * page is pushed onto the popup stack, animated unless the options disable animation.
 */
using Rg.Plugins.Popup.Pages;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZendaLio.Forms.Presentation
{
    public class PushPopupNavigationPresenter : BasePresenter
    {
        protected override Page Prepare(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, Portable.Presentation.IPresentationOptions presentationOptions)
        {
            if (popupNavigation.PopupStackCount() > 0)
            {
                popupNavigation.PopAllAsync(!presentationOptions.DisableAnimation);
            }

            return page;
        }

        protected override async Task Navigate(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, Portable.Presentation.IPresentationOptions presentationOptions)
        {
            // Only PopupPage instances can be pushed, and other pages raise ApplicationException
            // naming their type; an InvalidOperationException from the push is swallowed, so
            // Navigate still completes.
            if (page is PopupPage popupPage)
            {
                try
                {
                    await popupNavigation.PushAsync(popupPage, !presentationOptions.DisableAnimation);
                }
                catch (InvalidOperationException)
                {
                }
            }
            else
            {
                throw new ApplicationException($"Cannot use {page.GetType().Name} as PopupPage");
            }
        }
    }
}
