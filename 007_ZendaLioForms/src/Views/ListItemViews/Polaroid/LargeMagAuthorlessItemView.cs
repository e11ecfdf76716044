using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.ListItemViews.Polaroid
{
    /// <summary>
    /// Large magazine card without an author: a tall picture, the item's title and its date and
    /// type row.
    /// A tap runs the item's HandleTappedCommand.
    /// </summary>
    public class LargeMagAuthorlessItemView : ContentView
    {
        readonly TabImageView _image;

        public LargeMagAuthorlessItemView()
        {
            Content = new StackLayout
            {
                Padding = new Thickness(Styles.HorizontalMargin, Styles.GeneralPadding),
                Spacing = 8,
                Children =
                {
                    new TabImageView { Aspect = Aspect.AspectFill, HeightRequest = 300, FuncSource = FeaturedImageUrl }
                        .Assign(out _image)
                        .SetDynamicResourceFluent(BackgroundColorProperty, "SoftBackgroundColor"),
                    new Label { Style = Styles.DarkListTitleLabel, FontSize = Styles.ModularPageHeadingThreeSize }
                        .Bind(Label.TextProperty, nameof(ListItemViewModel.Title)),
                    new DateAndContentLayout()
                }
            }.BindTapGesture(nameof(ListItemViewModel.HandleTappedCommand));
        }

        ListItemViewModel ViewModel => BindingContext as ListItemViewModel;

        string FeaturedImageUrl()
        {
            var url = ViewModel?.FeaturedImage?.Url;
            return string.IsNullOrEmpty(url) ? null : new ImageUrl(url).ToString();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            _image.OnReloadFuncSource();
        }
    }
}
