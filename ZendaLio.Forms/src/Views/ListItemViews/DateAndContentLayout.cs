using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Forms.Views.ListItemViews
{
    /// <summary>
    /// Row under a list item: its friendly date and its content-type prompt, each shown as the item
    /// asks. Subclasses arrange the labels in Build.
    /// </summary>
    public class DateAndContentLayout : StackLayout
    {
        protected Label _dateLabel;
        protected Label _contentTypeLabel;

        public DateAndContentLayout()
        {
            Build();
        }

        protected ListItemViewModel ViewModel => BindingContext as ListItemViewModel;

        protected virtual Style DateLabelStyle => Styles.MetaTextLabel;

        /// <summary>
        /// Each read builds a new label and stores it in _dateLabel.
        /// </summary>
        protected Label DateLabel => new Label
        {
            Style = DateLabelStyle,
            LineBreakMode = LineBreakMode.NoWrap,
            MaxLines = 1
        }.Assign(out _dateLabel);

        /// <summary>
        /// Each read builds a new label and stores it in _contentTypeLabel.
        /// </summary>
        protected Label ContentTypeLabel => new Label
        {
            Style = DateLabelStyle,
            LineBreakMode = LineBreakMode.TailTruncation,
            MaxLines = 1
        }.Assign(out _contentTypeLabel);

        protected virtual void Build()
        {
            Spacing = 8;
            Orientation = StackOrientation.Horizontal;
            Children.Add(DateLabel);
            Children.Add(ContentTypeLabel);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var viewModel = ViewModel;
            if (_dateLabel != null)
            {
                _dateLabel.Text = viewModel?.FriendlyDate;
                _dateLabel.IsVisible = viewModel?.ShouldDisplayDate == true;
            }
            if (_contentTypeLabel != null)
            {
                _contentTypeLabel.Text = viewModel?.LayoutPrompt;
                _contentTypeLabel.IsVisible = viewModel?.DisplayIcons == true;
            }
        }
    }
}
