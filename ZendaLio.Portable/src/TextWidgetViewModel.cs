/*
 * Exposes a text widget's text and a flag saying whether the preceding item was also text. It also
 * offers a command that opens a non-empty string URL in the external browser.
 */
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Services;
using System.Windows.Input;
using ZendaLio.Portable.Models.Widgets;

namespace ZendaLio.Portable
{
    public class TextWidgetViewModel : WidgetViewModel
    {
        private string _text;
        private readonly ICommand _openExternalUrlCommand;
        private bool _previousItemIsText;

        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        public ICommand OpenExternalUrl => _openExternalUrlCommand;

        public bool PreviousItemIsText
        {
            get { return _previousItemIsText; }
            set { SetProperty(ref _previousItemIsText, value); }
        }

        public TextWidgetViewModel(IWebBrowserService webBrowserService, IChangeableCommandFactory commandFactory)
        {
            // The command is built once here, so OpenExternalUrl returns the same instance on
            // every read, and its can-execute check rejects non-string or empty parameters.
            _openExternalUrlCommand = commandFactory.Create((url) => webBrowserService.OpenWebBrowser(url as string), (url) => !string.IsNullOrEmpty(url as string));
        }
    }
}
