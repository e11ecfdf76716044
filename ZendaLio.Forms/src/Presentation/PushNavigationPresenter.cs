/*
 * Presents a page by pushing it onto the navigation stack. Background audio is stopped first, and
 * replacing the application's main page is the fallback.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using Xamarin.Forms;

namespace ZendaLio.Forms.Presentation
{
    public class PushNavigationPresenter : BasePresenter
    {
        IBackgroundAudioService _backgroundAudioService;

        public PushNavigationPresenter(IBackgroundAudioService backgroundAudioService)
        {
            _backgroundAudioService = backgroundAudioService;
        }

        protected override Page Prepare(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, IPresentationOptions presentationOptions)
        { 
            // Audio stops during Prepare, before the page is wrapped or pushed.
            _backgroundAudioService.Stop();

            return base.Prepare(page, navigation, popupNavigation, presentationOptions);
        }

        protected override Task Navigate(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, IPresentationOptions presentationOptions)
        {
            try
            {
                // Only an InvalidOperationException thrown while the push starts is caught. The
                // page then becomes Application.Current.MainPage, and no navigation task is
                // awaited.
                return navigation.PushAsync(page);
            }
            catch (InvalidOperationException)
            {
                Application.Current.MainPage = page;
                return Task.CompletedTask;
            }
        }
    }
}
