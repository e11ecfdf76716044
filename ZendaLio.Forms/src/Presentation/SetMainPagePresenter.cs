/*
 * Presents a page by making it the application's main page, which drops every navigation stack
 * instead of pushing onto one. Prepare stops background audio before the base preparation runs.
 * Navigate finishes synchronously.
 */
using System.Threading.Tasks;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using Xamarin.Forms;

namespace ZendaLio.Forms.Presentation
{
    /// <summary>
    /// Makes the page the application's main page, replacing every stack.
    /// </summary>
    public class SetMainPagePresenter : BasePresenter
    {
        IBackgroundAudioService _backgroundAudioService;

        public SetMainPagePresenter(IBackgroundAudioService backgroundAudioService)
        {
            _backgroundAudioService = backgroundAudioService;
        }

        protected override Page Prepare(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, IPresentationOptions presentationOptions)
        {
            // Audio is stopped before the base Prepare, so it has stopped by the time the new page
            // is shown.
            _backgroundAudioService.Stop();

            return base.Prepare(page, navigation, popupNavigation, presentationOptions);
        }

        protected override Task Navigate(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, IPresentationOptions presentationOptions)
        {
            // Replacing MainPage discards the whole page hierarchy; the navigation and popup
            // arguments play no part.
            Application.Current.MainPage = page;
            return Task.CompletedTask;
        }
    }
}
