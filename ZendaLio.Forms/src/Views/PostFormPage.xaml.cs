/*
 * Shows a post form that first loads its web address in an embedded web view. When the view model
 * reports non-null form content, the page content is swapped for the app's own form view. The web
 * view's exit event passes its boolean value on to the view model's exit command.
 */
using ZendaLio.Forms.Helpers;
using ZendaLio.Portable.ViewModels;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    public partial class PostFormPage : BaseContentPage, IHasTitleBarColour
    {
        public PostFormPage()
        {
            InitializeComponent();

            _webView = new EmbeddedWebView();
            _webView.OnExit += WebViewOnOnExit;
            Content = _webView;
        }

        private EmbeddedWebView _webView;

        /// <summary>
        /// The form of the app's own, which takes the web view's place once the form is in.
        /// </summary>
        private readonly PostFormView _formView = new PostFormView();

        /// <summary>
        /// Takes the title bar colour from the main page when that page provides one, and is null
        /// otherwise.
        /// </summary>
        public string TitleBarColor =>
            ((Application.Current?.MainPage as IHasTitleBarColour))?.TitleBarColor;

        protected override void OnAppearing()
        {
            base.OnAppearing();

            Title = ViewModel.Title;

            // The source is only set while it is empty, so showing the page again does not reload
            // the web form.
            if (_webView.Source == null)
            {
                _webView.Source = new UrlWebViewSource {Url = ViewModel.PostFormUrl};
            }

            _webView.TriggerResize();

            _formView.Appearing();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The form view shares this page's view model, so both show the same state.
            _formView.BindingContext = ViewModel;
            if (ViewModel != null)
            {
                // A new handler is added on each binding context change, and none is removed here.
                ViewModel.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(PostFormViewModel.FormContent) && ViewModel.FormContent != null)
                    {
                        // The content change is posted to the main thread, where the page's visual
                        // content is changed.
                        Device.BeginInvokeOnMainThread(() => Content = _formView);
                    }
                };
            }
        }

        private PostFormViewModel ViewModel => BindingContext as PostFormViewModel;

        private void WebViewOnOnExit(object sender, bool value)
        {
            if (ViewModel.FormExitedCommand.CanExecute(value))
            {
                ViewModel?.FormExitedCommand.Execute(value);
            }
        }
    }
}
