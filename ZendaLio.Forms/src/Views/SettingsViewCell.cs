/*
 * Builds a list cell whose bindable properties write straight into its icon and labels when they
 * change. It turns the cell's Tapped event and its appearance into calls of two bindable commands.
 * Both commands are optional: each runs with a null parameter, and only when it is set and
 * CanExecute(null) returns true.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Settings row: an icon, a text and an optional detail line. A tap runs Command; the row's
    /// appearance runs AppearingCommand.
    /// </summary>
    public class SettingsViewCell : ViewCell
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SettingsViewCell), null,
            propertyChanged: (b, o, n) => ((SettingsViewCell)b)._textLabel.Text = n as string);

        /// <summary>
        /// Detail both sets the text and shows the line only for a non-empty string, so setting it
        /// to null or "" collapses the row back to the main text alone.
        /// </summary>
        public static readonly BindableProperty DetailProperty = BindableProperty.Create(nameof(Detail), typeof(string), typeof(SettingsViewCell), null,
            propertyChanged: (b, o, n) =>
            {
                var cell = (SettingsViewCell)b;
                cell._detailLabel.Text = n as string;
                cell._detailLabel.IsVisible = !string.IsNullOrEmpty(n as string);
            });

        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(nameof(IconSource), typeof(ImageSource), typeof(SettingsViewCell), null,
            propertyChanged: (b, o, n) => ((SettingsViewCell)b)._icon.Source = n as ImageSource);

        /// <summary>
        /// Neither command has a change callback. Both are read at the moment of the tap or the
        /// appearance, so a command bound later still takes effect.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SettingsViewCell), null);

        public static readonly BindableProperty AppearingCommandProperty = BindableProperty.Create(nameof(AppearingCommand), typeof(ICommand), typeof(SettingsViewCell), null);

        readonly Image _icon;
        readonly Label _textLabel;
        readonly Label _detailLabel;

        public SettingsViewCell()
        {
            _icon = new Image { WidthRequest = 24, HeightRequest = 24, VerticalOptions = LayoutOptions.Center };
            _textLabel = new Label { FontFamily = Styles.Lato, FontSize = Styles.MediumFontSize };
            _textLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryBodyColor");
            // Starts hidden because Detail's callback runs only on a change from its default of
            // null, so a cell whose Detail is never set shows no empty line.
            _detailLabel = new Label { FontFamily = Styles.Lato, FontSize = Styles.SmallFontSize, IsVisible = false };
            _detailLabel.SetDynamicResource(Label.TextColorProperty, "MetaTextColor");

            // The icon is fixed at 24 by 24 beside a column holding the text and the detail. Both
            // are centred vertically, with 15 between them.
            View = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(Styles.HorizontalMargin, 15),
                Spacing = 15,
                Children =
                {
                    _icon,
                    new StackLayout
                    {
                        Spacing = 2,
                        VerticalOptions = LayoutOptions.Center,
                        Children = { _textLabel, _detailLabel }
                    }
                }
            };

            Tapped += (s, e) =>
            {
                // Comparing with == true turns a null Command into false, so tapping a cell that
                // has no command does nothing.
                if (Command?.CanExecute(null) == true)
                    Command.Execute(null);
            };
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Detail
        {
            get => (string)GetValue(DetailProperty);
            set => SetValue(DetailProperty, value);
        }

        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public ICommand AppearingCommand
        {
            get => (ICommand)GetValue(AppearingCommandProperty);
            set => SetValue(AppearingCommandProperty, value);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Same rule as for a tap, applied after the base class's own appearing handling.
            if (AppearingCommand?.CanExecute(null) == true)
                AppearingCommand.Execute(null);
        }
    }
}
