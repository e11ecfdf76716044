using System.Windows.Input;
using ZendaLio.Portable.NavParams;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Shown in place of content that could not be loaded: a title, a message and a retry button
    /// that runs the command the caller hands in.
    /// </summary>
    public class ErrorContentViewModel : BaseViewModel, IBaseViewModel<ErrorContentNavParams>
    {
        private string _errorTitle;
        private string _errorMessage;
        private string _retryButtonText;
        private ICommand _retryCommand;
        private bool _showCloseButton;
        private Models.Content _content;

        public string ErrorTitle
        {
            get => _errorTitle;
            set => SetProperty(ref _errorTitle, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }

        public string RetryButtonText
        {
            get => _retryButtonText;
            set => SetProperty(ref _retryButtonText, value);
        }

        public ICommand RetryCommand
        {
            get => _retryCommand;
            set => SetProperty(ref _retryCommand, value);
        }

        public bool ShowCloseButton
        {
            get => _showCloseButton;
            set => SetProperty(ref _showCloseButton, value);
        }

        /// <summary>
        /// The content that failed, when the error belongs to one.
        /// </summary>
        public Models.Content Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }

        public void Init(ErrorContentNavParams navigationParams)
        {
            if (navigationParams == null)
                return;

            ErrorTitle = navigationParams.ErrorTitle;
            ErrorMessage = navigationParams.ErrorMessage;
            RetryButtonText = navigationParams.RetryButtonText;
            RetryCommand = navigationParams.RetryCommand;
            ShowCloseButton = navigationParams.ShowCloseButton;
            Content = navigationParams.Content;
        }
    }
}
