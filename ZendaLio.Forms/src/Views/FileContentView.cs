using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using GeneralStrings = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A file of a content (ContentFileViewModel): its download progress, then the PDF itself, or
    /// the button that opens the file in another app, and the error view when it can't be had.
    /// </summary>
    public sealed class FileContentView : ContentView
    {
        BaseFileViewModel ViewModel => BindingContext as BaseFileViewModel;

        public FileContentView(ILocalisationService localisationService)
        {
            Content = new StackLayout
            {
                Children =
                {
                    new Label { Style = Styles.LatoBoldLabel }
                        .Margin(Styles.HorizontalMargin, Styles.GeneralPadding)
                        .Bind(nameof(BaseFileViewModel.FileName)),
                    new ProgressBar()
                        .Bind<ProgressBar, double, double>(ProgressBar.ProgressProperty, nameof(BaseFileViewModel.PercentageDownloaded), convert: percentage => percentage / 100)
                        .Bind(IsVisibleProperty, nameof(BaseFileViewModel.ShowDownloading)),
                    new ContentView { Content = new ErrorContentView().Bind(BindingContextProperty, nameof(BaseFileViewModel.ErrorContentViewModel)) }
                        .Bind(IsVisibleProperty, nameof(BaseFileViewModel.ShowError)),
                    new PDFReaderWebView { VerticalOptions = LayoutOptions.FillAndExpand }
                        .Bind(PDFReaderWebView.UriProperty, nameof(BaseFileViewModel.LocalFilePathToRender))
                        .Bind(IsVisibleProperty, nameof(BaseFileViewModel.ShowPdf)),
                    new Button { Text = localisationService.Get(GeneralStrings.OpenFile) }
                        .Bind(Button.CommandProperty, nameof(BaseFileViewModel.OpenExternallyCommand))
                }
            };
        }

        /// <summary>
        /// Downloads the file (once).
        /// </summary>
        public void Appearing() => ViewModel?.AppearingCommand.Execute(null);

        /// <summary>
        /// Removes the downloaded file.
        /// </summary>
        public void Disappearing() => ViewModel?.CleanupCommand.Execute(null);
    }
}
