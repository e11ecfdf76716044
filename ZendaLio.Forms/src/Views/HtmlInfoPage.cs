/*
 * Builds a full-size web view whose HTML is read from the view model each time the binding context
 * changes. The title and the close toolbar item's command are bound to the view model.
 */
using ZendaLio.Portable.ViewModels;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Shows a piece of HTML information (opened modally in its own navigation page) with a close
    /// button.
    /// </summary>
    public sealed class HtmlInfoPage : BaseContentPage
    {
        WebView _webView;

        HtmlInfoViewModel ViewModel => BindingContext as HtmlInfoViewModel;

        public HtmlInfoPage()
        {
            Build();

            this.Bind(TitleProperty, nameof(HtmlInfoViewModel.Title));
            ToolbarItems.Add(new ToolbarItem { IconImageSource = "closeBlack.png" }
                .Bind(MenuItem.CommandProperty, nameof(HtmlInfoViewModel.CloseCommand)));
        }

        /// <summary>
        /// Assign keeps the web view in _webView so the context-change handler can replace its
        /// source.
        /// </summary>
        void Build() => Content = new WebView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        }.Assign(out _webView);

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // A context that is not an HtmlInfoViewModel gives null HTML; later HtmlContent
            // changes are not picked up, only context changes.
            _webView.Source = new HtmlWebViewSource { Html = ViewModel?.HtmlContent };
        }
    }
}
