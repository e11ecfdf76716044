using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.ListItemViews.Headline
{
    /// <summary>
    /// Headline row without a picture: the item's title and its date and type row.
    /// A tap runs the item's HandleTappedCommand.
    /// </summary>
    public class HeadlineListItemView : ContentView
    {
        public HeadlineListItemView()
        {
            Content = new StackLayout
            {
                Padding = new Thickness(Styles.HorizontalMargin, Styles.GeneralPadding),
                Spacing = 4,
                Children =
                {
                    new Label { Style = Styles.DarkListTitleLabel }
                        .Bind(Label.TextProperty, nameof(ListItemViewModel.Title)),
                    new DateAndContentLayout()
                }
            }.BindTapGesture(nameof(ListItemViewModel.HandleTappedCommand));
        }
    }
}
