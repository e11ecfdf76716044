/*
 * Builds the item template for the search results list: two styled labels bound to a
 * ContentSearchResultViewModel, which is the row's binding context. The tap recogniser sits on the
 * whole padded stack, so a tap anywhere in the row counts.
 */
using ZendaLio.Portable.ViewModels.Search;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Search
{
    /// <summary>
    /// One content search result: its title and friendly date. A tap runs the result's
    /// HandleTappedCommand with the result.
    /// </summary>
    public class ContentSearchResultView : ContentView
    {
        public ContentSearchResultView()
        {
            Content = new StackLayout
            {
                Padding = new Thickness(Styles.HorizontalMargin, Styles.GeneralPadding),
                Spacing = 4,
                Children =
                {
                    new Label { Style = Styles.DarkListTitleLabel }
                        .Bind(Label.TextProperty, nameof(ContentSearchResultViewModel.Title)),
                    new Label { Style = Styles.MetaTextLabel }
                        .Bind(Label.TextProperty, nameof(ContentSearchResultViewModel.FriendlyDate))
                }
            }.TapGesture(g =>
            {
                g.SetBinding(TapGestureRecognizer.CommandProperty, nameof(ContentSearchResultViewModel.HandleTappedCommand));
                // The path "." binds to the binding context itself, so the parameter is the row's
                // own view model, not one of its properties.
                g.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            });
        }
    }
}
