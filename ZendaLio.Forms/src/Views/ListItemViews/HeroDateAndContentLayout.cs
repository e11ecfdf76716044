/*
 * Lays out a date label, a dot divider and a content-type label in one horizontal row, showing the
 * divider only when the bound view model displays both the date and icons.
 */
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Forms.Views.ListItemViews
{
    public class HeroDateAndContentLayout : DateAndContentLayoutLight
    {
        Label? _dividerLabel;
        /// <summary>
        /// Each read builds a new label and stores it in _dividerLabel, so the one read in Build
        /// gives the instance that is later toggled.
        /// </summary>
        Label DividerLabel => new Label
        {
            IsVisible = false,
            Style = DateLabelStyle,
            HorizontalTextAlignment = TextAlignment.Start,
            HorizontalOptions = LayoutOptions.Start,
            LineBreakMode = LineBreakMode.NoWrap,
            MaxLines = 1,
            Text = "  ·  "
        }.Assign(out _dividerLabel);

        protected override void Build()
        {
            Spacing = 0;
            Orientation = StackOrientation.Horizontal;
            Children.Add(DateLabel);
            Children.Add(DividerLabel);
            Children.Add(ContentTypeLabel);
        }

        protected override void OnBindingContextChanged ( )
        {
            base.OnBindingContextChanged ( );
            // A null ViewModel yields false and hides the divider; the null-forgiving access
            // relies on Build having already run.
            _dividerLabel!.IsVisible = ViewModel?.ShouldDisplayDate is true && ViewModel?.DisplayIcons is true;
            _dateLabel!.HorizontalOptions = LayoutOptions.Start;
            _dateLabel!.HorizontalTextAlignment = TextAlignment.Start;
        }
    }
}
