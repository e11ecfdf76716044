/*
 * View model for a modal that shows HTML content passed in at construction, with a command that
 * closes the modal.
 */
using System.Windows.Input;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    public class LoginInfoViewModel : BaseViewModel
    {
        private string _htmlContent;

        public ICommand CloseCommand { get; private set; }

        public string HtmlContent
        {
            get { return _htmlContent; }
            set { SetProperty(ref _htmlContent, value); }
        }

        public LoginInfoViewModel(IChangeableCommandFactory commandFactory, INavigationService navigationService, string htmlContent)
        {
            // Each time the command runs, it calls CloseModal on the navigation service given
            // here.
            CloseCommand = commandFactory.Create(() => navigationService.CloseModal());

            HtmlContent = htmlContent;
        }
    }
}
