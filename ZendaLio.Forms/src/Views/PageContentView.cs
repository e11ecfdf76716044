/*
 * Lays out one page of content as a scrolling column bound to a PageContentViewModel: a featured
 * image, the title, an acknowledgement block, the page's widgets, a share row and the social view.
 * Each widget is drawn by the template that WidgetDataTemplateSelector picks for its view model.
 * The acknowledgement block takes the acknowledgement view model as its own binding context, so
 * its bindings resolve against that view model. It shows its response button only while the status
 * is Open and its undo button only once it is Completed, and the status is fetched only when the
 * host calls Appearing.
 */
using ZendaLio.Forms.DataTemplateSelectors;
using ZendaLio.Forms.Views.Social;
using ZendaLio.Portable.Models.Acknowledgements;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.ViewModels.Social;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A page of widgets: its featured image and title, the acknowledgement where the content asks
    /// for one, each widget in order, the share row where the page has a share link, and its likes
    /// and comments where it has social.
    /// </summary>
    public sealed class PageContentView : ContentView
    {
        /// <summary>
        /// Null whenever the binding context is anything other than a PageContentViewModel, which
        /// is why Appearing reaches through it with ?.
        /// </summary>
        PageContentViewModel ViewModel => BindingContext as PageContentViewModel;

        public PageContentView()
        {
            // The view tree is built once, here; later changes of the binding context reach it
            // only through its bindings.
            Build();
        }

        /// <summary>
        /// The image hides when FeaturedImage is null, so a page without one leaves no empty gap.
        /// The acknowledgement block shows only once Loaded is true on its own view model. The
        /// social area is replaced by a new SocialView each time SocialViewModel changes, and is
        /// empty while it is null; that SocialView takes MentionsUserListViewModel from the page's
        /// view model as it stands at that moment.
        /// </summary>
        void Build() => Content = new ScrollView
        {
            Content = new StackLayout
            {
                Spacing = Styles.GeneralPadding,
                Children =
                {
                    new Image { Aspect = Aspect.AspectFill }
                        .Bind(Image.SourceProperty, $"{nameof(PageContentViewModel.FeaturedImage)}.{nameof(ImageViewModel.FeaturedImage)}.Url")
                        .Bind<Image, ImageViewModel, bool>(IsVisibleProperty, nameof(PageContentViewModel.FeaturedImage), convert: image => image != null),
                    new Label { Style = Styles.HeadingLabel }
                        .Margin(Styles.HorizontalMargin, 0)
                        .Bind(nameof(PageContentViewModel.Title)),
                    AcknowledgementLayout
                        .Bind(BindingContextProperty, nameof(PageContentViewModel.AcknowledgementContentViewModel))
                        .Bind(IsVisibleProperty, nameof(AcknowledgementContentViewModel.Loaded)),
                    new StackLayout { Spacing = Styles.GeneralPadding }
                        .Invoke(layout => BindableLayout.SetItemTemplateSelector(layout, new WidgetDataTemplateSelector()))
                        .Bind(BindableLayout.ItemsSourceProperty, nameof(PageContentViewModel.ItemsViewModels)),
                    new ShareLayoutView { Margin = Styles.GeneralPadding }
                        .Bind(IsVisibleProperty, nameof(PageContentViewModel.ShouldShowShareButton))
                        .BindTapGesture(nameof(PageContentViewModel.ShareContentCommand)),
                    new ContentView()
                        .Bind<ContentView, SocialViewModel, View>(ContentProperty, nameof(PageContentViewModel.SocialViewModel), convert: social => social == null ? null : new SocialView(social, ViewModel.MentionsUserListViewModel))
                }
            }
        };

        /// <summary>
        /// The banner, the response button while the acknowledgement is open, the label and undo
        /// button once it is given, and the error of a response that failed.
        /// </summary>
        static StackLayout AcknowledgementLayout => new StackLayout
        {
            Margin = new Thickness(Styles.HorizontalMargin, 0),
            Children =
            {
                new Label { Style = Styles.LatoBoldLabel }
                    .Bind(nameof(AcknowledgementContentViewModel.BannerText)),
                new Button()
                    .Bind(Button.TextProperty, nameof(AcknowledgementContentViewModel.ButtonText))
                    .Bind(Button.CommandProperty, nameof(AcknowledgementContentViewModel.ToggleAcknowledgementCommand))
                    .Bind<Button, AcknowledgementStatus, bool>(IsVisibleProperty, nameof(AcknowledgementContentViewModel.AcknowledgementStatus), convert: status => status == AcknowledgementStatus.Open),
                new Label { Style = Styles.LatoLabel }
                    .Bind(nameof(AcknowledgementContentViewModel.ToggleLabelText))
                    .Bind<Label, AcknowledgementStatus, bool>(IsVisibleProperty, nameof(AcknowledgementContentViewModel.AcknowledgementStatus), convert: status => status != AcknowledgementStatus.Open),
                new Button()
                    .Bind(Button.TextProperty, nameof(AcknowledgementContentViewModel.ToggleButtonText))
                    .Bind(Button.CommandProperty, nameof(AcknowledgementContentViewModel.ToggleAcknowledgementCommand))
                    .Bind<Button, AcknowledgementStatus, bool>(IsVisibleProperty, nameof(AcknowledgementContentViewModel.AcknowledgementStatus), convert: status => status == AcknowledgementStatus.Completed),
                new Label { Style = Styles.LatoLabel }
                    .Bind(nameof(AcknowledgementContentViewModel.ErrorText))
                    .Bind<Label, string, bool>(IsVisibleProperty, nameof(AcknowledgementContentViewModel.ErrorText), convert: error => !string.IsNullOrWhiteSpace(error))
            }
        };

        /// <summary>
        /// Loads the acknowledgement of content that asks for one.
        /// </summary>
        public void Appearing()
        {
            // The fetch runs only when the content has acknowledgements turned on; a null view
            // model, content, acknowledgement view model or command at any step means nothing
            // runs.
            if (ViewModel?.Content?.AcknowledgementsEnabled == true)
            {
                ViewModel.AcknowledgementContentViewModel?.GetAcknowledgementCommand?.Execute(null);
            }
        }
    }
}
