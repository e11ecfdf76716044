/*
 * Shows alerts, action sheets and prompts on whichever page is on top, reading that page again
 * through TopPage on every call. Each method passes its texts to the matching Forms page call. The
 * localisation store supplies the cancel label for the action sheet and the prompt. The two-action
 * alerts and the input prompt are virtual so that subclasses can replace them.
 */
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Forms.Services
{
    /// <summary>
    /// The shared alert API over Forms' alerts and action sheets, shown from the page on top. The
    /// platforms override the prompts that Forms has no form for.
    /// </summary>
    public class AlertService : IAlertService
    {
        protected readonly ILocalisationStore _localisationService;

        public AlertService(ILocalisationStore localisationService)
        {
            _localisationService = localisationService;
        }

        /// <summary>
        /// The last modal page is used, so an alert raised over a modal shows on that modal and not
        /// beneath it; with an empty modal stack the main page is used.
        /// </summary>
        private static Page TopPage => Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() ?? Application.Current.MainPage;

        public Task DisplayDismissiveAlert(string title, string dismiss)
        {
            return TopPage.DisplayAlert(title, null, dismiss);
        }

        public Task DisplayDismissiveAlert(string title, string message, string dismiss)
        {
            return TopPage.DisplayAlert(title, message, dismiss);
        }

        public Task<bool> DisplayStandardAlert(string title, string accept, string cancel)
        {
            return TopPage.DisplayAlert(title, null, accept, cancel);
        }

        public Task<bool> DisplayStandardAlert(string title, string message, string accept, string cancel)
        {
            return TopPage.DisplayAlert(title, message, accept, cancel);
        }

        public async Task<string> DisplayContextMenu(string destructiveAction, params string[] actions)
        {
            var cancel = _localisationService.Get(General.Cancel);
            var choice = await TopPage.DisplayActionSheet(null, cancel, destructiveAction, actions);
            // The sheet returns the text of the tapped button, so mapping the cancel label to null
            // lets callers test for no choice without knowing the localised string.
            return choice == cancel ? null : choice;
        }

        public virtual Task<string> DisplayTwoActionAlert(string title, string destructiveAction, string confirmationAction)
        {
            return DisplayTwoActionAlert(title, null, destructiveAction, confirmationAction);
        }

        public virtual async Task<string> DisplayTwoActionAlert(string title, string message, string destructiveAction, string confirmationAction)
        {
            // The destructive action is the accept button: true gives destructiveAction and false
            // gives confirmationAction, so the result is always one of the two labels.
            return await TopPage.DisplayAlert(title, message, destructiveAction, confirmationAction) ? destructiveAction : confirmationAction;
        }

        public virtual Task<string> DisplayAlertWithInput(string title, string placeholder, string action)
        {
            return TopPage.DisplayPromptAsync(title, null, action, _localisationService.Get(General.Cancel), placeholder);
        }
    }
}
