using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Shows alerts, menus and prompts to the user. Each task completes when the user answers.
    /// </summary>
    public interface IAlertService
    {
        Task DisplayDismissiveAlert(string title, string dismiss);

        Task DisplayDismissiveAlert(string title, string message, string dismiss);

        /// <summary>
        /// True when the user picks the accept button.
        /// </summary>
        Task<bool> DisplayStandardAlert(string title, string accept, string cancel);

        Task<bool> DisplayStandardAlert(string title, string message, string accept, string cancel);

        /// <summary>
        /// Returns the text of the chosen action, or null when the menu is dismissed.
        /// </summary>
        Task<string> DisplayContextMenu(string destructiveAction, params string[] actions);

        Task<string> DisplayTwoActionAlert(string title, string destructiveAction, string confirmationAction);

        Task<string> DisplayTwoActionAlert(string title, string message, string destructiveAction, string confirmationAction);

        /// <summary>
        /// Returns the text entered, or null when the prompt is cancelled.
        /// </summary>
        Task<string> DisplayAlertWithInput(string title, string placeholder, string action);
    }
}
