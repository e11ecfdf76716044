/*
 * Exposes a widget's HTML as a change-notifying property and a command that opens a URL in the
 * external browser. The command can run only when its parameter is a non-empty string.
 */
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Services;
using System.Windows.Input;
using ZendaLio.Portable.Models.Widgets;

namespace ZendaLio.Portable
{
    public class HtmlWidgetViewModel : WidgetViewModel
    {
        private string _html;
        private readonly ICommand _openExternalUrlCommand;

        public string Html
        {
            get { return _html; }
            set { SetProperty(ref _html, value); }
        }

        public ICommand OpenExternalUrl => _openExternalUrlCommand;

        public HtmlWidgetViewModel(IWebBrowserService webBrowserService, IChangeableCommandFactory commandFactory)
        {
            // A non-string parameter becomes null through "as", so CanExecute reports false for
            // it.
            _openExternalUrlCommand = commandFactory.Create((url) => webBrowserService.OpenWebBrowser(url as string), (url) => !string.IsNullOrEmpty(url as string));
        }
    }
}
