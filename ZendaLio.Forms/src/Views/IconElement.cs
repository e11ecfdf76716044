/*
 * Lays out a field as a caption, a horizontal row of icon plus the subclass's element, a divider
 * of height 1, a sub-caption and an error banner. Each optional part stays hidden until its
 * property gets a non-empty value. Property-changed callbacks write straight into the private
 * views, which the constructor creates before any property can change. The divider colour is
 * shared by error state and theme: an error always sets it, and theme changes leave it alone while
 * an error is set.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Form field made of a caption, an icon beside the field element, a divider, a sub-caption and
    /// an error banner. Subclasses supply the element through Element and pass it to Initialise.
    /// </summary>
    public abstract class IconElement<T> : ContentView, IThemeable where T : View
    {
        /// <summary>
        /// Runs only when the value actually changes, so the default theme is applied by the
        /// constructor rather than through this callback.
        /// </summary>
        public static readonly BindableProperty ThemeProperty = BindableProperty.Create(nameof(Theme), typeof(ViewTheme), typeof(IconElement<T>), ViewTheme.Default,
            propertyChanged: (b, o, n) => ((IconElement<T>)b).EnableTheme((IconElement<T>)b, (ViewTheme)n));

        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(nameof(LabelText), typeof(string), typeof(IconElement<T>), null,
            propertyChanged: (b, o, n) =>
            {
                var view = (IconElement<T>)b;
                view._label.Text = n as string;
                // Null or empty text hides the caption so it takes no space in the stack.
                view._label.IsVisible = !string.IsNullOrEmpty(n as string);
            });

        public static readonly BindableProperty SublabelTextProperty = BindableProperty.Create(nameof(SublabelText), typeof(string), typeof(IconElement<T>), null,
            propertyChanged: (b, o, n) =>
            {
                var view = (IconElement<T>)b;
                view._sublabel.Text = n as string;
                view._sublabel.IsVisible = !string.IsNullOrEmpty(n as string);
            });

        public static readonly BindableProperty ErrorProperty = BindableProperty.Create(nameof(Error), typeof(string), typeof(IconElement<T>), null,
            propertyChanged: (b, o, n) => ((IconElement<T>)b).ShowError(n as string));

        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(nameof(IconSource), typeof(ImageSource), typeof(IconElement<T>), null,
            propertyChanged: (b, o, n) =>
            {
                var view = (IconElement<T>)b;
                view._icon.Source = n as ImageSource;
                // Any non-null source shows the icon, whether or not it loads.
                view._icon.IsVisible = n != null;
            });

        readonly Label _label;
        readonly Label _sublabel;
        readonly Image _icon;
        readonly BoxView _divider;
        readonly ErrorBannerView _errorBanner;
        /// <summary>
        /// Filled by Initialise when the subclass's Element getter runs inside the constructor.
        /// </summary>
        T _element;

        protected IconElement()
        {
            _label = new Label { FontFamily = Styles.Lato, FontSize = Styles.SmallFontSize, IsVisible = false };
            _sublabel = new Label { FontFamily = Styles.Lato, FontSize = Styles.SmallFontSize, IsVisible = false };
            _icon = new Image { WidthRequest = 20, HeightRequest = 20, VerticalOptions = LayoutOptions.Center, IsVisible = false };
            _divider = new BoxView { HeightRequest = 1 };
            _errorBanner = new ErrorBannerView { ShowFieldIndicator = true, IsVisible = false, Margin = new Thickness(0, 7, 0, 0) };

            ElementRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                Children = { _icon }
            };
            // Element is read once here; the subclass must call Initialise inside that getter, or
            // FieldElement stays null for everything built on it.
            ElementRow.Children.Add(Element);

            Content = new StackLayout
            {
                Spacing = 2,
                Children = { _label, ElementRow, _divider, _sublabel, _errorBanner }
            };

            // Needed because the Theme default never raises its changed callback, so without this
            // call the captions and divider would get no colour.
            SetDefaultColors();
        }

        /// <summary>
        /// The row holding the icon and the element.
        /// </summary>
        protected StackLayout ElementRow { get; }

        /// <summary>
        /// Built once, by the constructor.
        /// </summary>
        protected abstract T Element { get; }

        /// <summary>
        /// The element as built; null until the constructor has read Element.
        /// </summary>
        protected T FieldElement => _element;

        public ViewTheme Theme
        {
            get => (ViewTheme)GetValue(ThemeProperty);
            set => SetValue(ThemeProperty, value);
        }

        public string LabelText
        {
            get => (string)GetValue(LabelTextProperty);
            set => SetValue(LabelTextProperty, value);
        }

        public string SublabelText
        {
            get => (string)GetValue(SublabelTextProperty);
            set => SetValue(SublabelTextProperty, value);
        }

        public string Error
        {
            get => (string)GetValue(ErrorProperty);
            set => SetValue(ErrorProperty, value);
        }

        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        /// <summary>
        /// Keeps the element and lays it out to fill the row beside the icon.
        /// </summary>
        protected T Initialise(T element)
        {
            // FillAndExpand lets the element take the row width left after the 20-wide icon and 10
            // of spacing.
            element.HorizontalOptions = LayoutOptions.FillAndExpand;
            _element = element;
            return element;
        }

        /// <summary>
        /// Any non-empty error shows the banner and turns the divider to the error colour.
        /// </summary>
        void ShowError(string error)
        {
            var hasError = !string.IsNullOrEmpty(error);
            _errorBanner.Text = error;
            _errorBanner.IsVisible = hasError;
            if (hasError)
                _divider.Color = Styles.ErrorColor;
            else
                _divider.SetDynamicResource(BoxView.ColorProperty, "FieldDividerColor");
        }

        #region IThemeable
        public void EnableTheme(IThemeable themeable, ViewTheme theme)
        {
            // Any value other than Light or Dark, Default included, takes the default branch.
            switch (theme)
            {
                case ViewTheme.Light:
                    themeable.EnableLightTheme();
                    break;
                case ViewTheme.Dark:
                    themeable.EnableDarkTheme();
                    break;
                default:
                    themeable.EnableDefaultTheme();
                    break;
            }
        }

        /// <summary>
        /// Virtual so input fields can also recolour their element; the overrides call this first.
        /// </summary>
        public virtual void EnableDefaultTheme()
        {
            SetDefaultColors();
        }

        void SetDefaultColors()
        {
            _label.SetDynamicResource(Label.TextColorProperty, "MetaTextColor");
            _sublabel.SetDynamicResource(Label.TextColorProperty, "MetaTextColor");
            // Skipped while an error shows, so a theme change keeps the error-coloured divider.
            if (string.IsNullOrEmpty(Error))
                _divider.SetDynamicResource(BoxView.ColorProperty, "FieldDividerColor");
        }

        /// <summary>
        /// Light captions and divider, for fields on a dark background.
        /// </summary>
        public virtual void EnableLightTheme()
        {
            _label.TextColor = Color.White;
            _sublabel.TextColor = Color.White;
            if (string.IsNullOrEmpty(Error))
                _divider.Color = Color.White;
        }

        /// <summary>
        /// Dark captions and divider, for fields on a light background.
        /// </summary>
        public virtual void EnableDarkTheme()
        {
            _label.TextColor = Color.Black;
            _sublabel.TextColor = Color.Black;
            if (string.IsNullOrEmpty(Error))
                _divider.Color = Color.Black;
        }
        #endregion
    }
}
