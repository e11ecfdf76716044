/*
 * Defines the presentation pipeline all presenters share: Present runs Prepare, then Navigate,
 * then HandlePostPresent, and awaits each step before the next. Prepare may replace the page with
 * a TabNavigationPage wrapper, and the later steps receive that returned page. Subclasses change
 * behaviour by overriding the steps, since the base Navigate and HandlePostPresent do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZendaLio.Portable.Presentation;
using ZendaLio.Forms.Views;

namespace ZendaLio.Forms.Presentation
{
    public abstract class BasePresenter : IPresenter
    {
        protected virtual Page Prepare(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, IPresentationOptions presentationOptions)
        {
            // The caller's page becomes the root of a new TabNavigationPage, and the wrapper is
            // what gets shown.
            if (presentationOptions.WrapInNavigationContainer)
                page = new TabNavigationPage(page);

            return page;
        }

        protected virtual Task Navigate(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, IPresentationOptions presentationOptions)
        {
            return Task.CompletedTask;
        }

        protected virtual Task HandlePostPresent(Page page, INavigation navigation, ITabPopupNavigation popupNavigation)
        {
            return Task.CompletedTask;
        }

        public async Task Present(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, IPresentationOptions presentationOptions)
        {
            page = Prepare(page, navigation, popupNavigation, presentationOptions);
            await Navigate(page, navigation, popupNavigation, presentationOptions);
            await HandlePostPresent(page, navigation, popupNavigation);
        }
    
        protected void RemovePages(IEnumerable<Type> pages, INavigation navigation)
        {
            try
            {
                // ToList takes a snapshot of the matching pages, so RemovePage doesn't change the
                // stack while it is being enumerated. An InvalidOperationException ends the loop
                // and is ignored, and pages removed before it stay removed.
                foreach (var p in navigation.NavigationStack
                          .Where(p => pages.Contains(p.GetType())).ToList())
                {
                    navigation.RemovePage(p);
                }
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
