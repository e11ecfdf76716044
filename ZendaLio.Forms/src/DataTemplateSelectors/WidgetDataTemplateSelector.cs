using ZendaLio.Forms.Views;
using ZendaLio.Forms.Views.Widgets;
using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels.Widgets;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.DataTemplateSelectors
{
    /// <summary>
    /// The view of each widget of a page: text and HTML in a web view whose links go to the
    /// widget's OpenExternalUrl, an image with its caption, link and file widgets as a title whose
    /// tap runs the widget's command, the video widget view and the audio view.
    /// </summary>
    public sealed class WidgetDataTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate _textWidgetView
            = new DataTemplate(() => HtmlView(nameof(TextWidgetViewModel.Text)));

        readonly DataTemplate _htmlWidgetView
            = new DataTemplate(() => HtmlView(nameof(HtmlWidgetViewModel.Html)));

        readonly DataTemplate _imageWidgetView = new DataTemplate(() => new StackLayout
        {
            Children =
            {
                new Image { Aspect = Aspect.AspectFit }
                    .Bind(Image.SourceProperty, $"{nameof(ImageWidgetViewModel.Image)}.Url"),
                new Label { Style = Styles.MetaTextLabel }
                    .Margin(Styles.HorizontalMargin, 0)
                    .Bind(nameof(ImageWidgetViewModel.Caption))
            }
        });

        readonly DataTemplate _linkWidgetView = new DataTemplate(() => new Label { Style = Styles.LatoBoldLabel }
            .Margin(Styles.HorizontalMargin, 0)
            .DynamicResource(Label.TextColorProperty, "LinkColor")
            .Bind(nameof(LinkWidgetViewModel.Title))
            .TapGesture(gesture => gesture.BindCommand(nameof(LinkWidgetViewModel.WidgetTappedCommand), nameof(LinkWidgetViewModel.ContentUrl))));

        readonly DataTemplate _fileWidgetView = new DataTemplate(() => new Label { Style = Styles.LatoBoldLabel }
            .Margin(Styles.HorizontalMargin, 0)
            .DynamicResource(Label.TextColorProperty, "LinkColor")
            .Bind(nameof(FileWidgetViewModel.Title))
            .BindTapGesture(nameof(FileWidgetViewModel.WidgetTappedCommand)));

        readonly DataTemplate _videoWidgetView
            = new DataTemplate(typeof(VideoWidgetView));

        readonly DataTemplate _audioWidgetView = new DataTemplate(() => new ContentView
        {
            Content = new AudioContentView()
                .Bind(BindableObject.BindingContextProperty, nameof(AudioWidgetViewModel.AudioViewModel))
        });

        /// <summary>
        /// A widget of a kind that has no view here (an empty text widget stands in for it) shows
        /// as text.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch (item)
            {
                case HtmlWidgetViewModel _:
                    return _htmlWidgetView;
                case ImageWidgetViewModel _:
                    return _imageWidgetView;
                case LinkWidgetViewModel _:
                    return _linkWidgetView;
                case FileWidgetViewModel _:
                    return _fileWidgetView;
                case VideoWidgetViewModel _:
                    return _videoWidgetView;
                case AudioWidgetViewModel _:
                    return _audioWidgetView;
                default:
                    return _textWidgetView;
            }
        }

        /// <summary>
        /// A web view of the HTML at path; a tapped link goes to the widget's OpenExternalUrl.
        /// </summary>
        static View HtmlView(string path) => new ModularWebView()
            .Bind<ModularWebView, string, WebViewSource>(WebView.SourceProperty, path, convert: html => new HtmlWebViewSource { Html = html })
            .Invoke(webView => webView.OnLinkTapped += (sender, url) =>
            {
                var openExternalUrl = (webView.BindingContext as TextWidgetViewModel)?.OpenExternalUrl
                    ?? (webView.BindingContext as HtmlWidgetViewModel)?.OpenExternalUrl;
                if (openExternalUrl?.CanExecute(url) == true)
                    openExternalUrl.Execute(url);
            });
    }
}
