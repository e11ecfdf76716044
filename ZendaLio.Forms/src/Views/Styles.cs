/*
 * Holds the shared visual constants as static members that views built in code read directly. Most
 * are readonly and fixed when the class initialises, while the bar and button colours and
 * ScreenDensity are plain fields that other code can reassign. UpdateBrandedButtonColor copies the
 * bar colours into the button colours and into the app's resources. Static initialisers run from
 * top to bottom, so each style sees the fonts, colours, sizes and earlier styles declared above
 * it.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using ZendaLio.Forms.Resources.Fonts;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The app's fonts, colours, sizes and styles for views built in code and for x:Static in
    /// XAML. The bar colours change with the workspace's branding (DeviceThemeServiceBase);
    /// AppResources holds the same values under the same names for DynamicResource.
    /// </summary>
    public static class Styles
    {
        #region Fonts

        /// <summary>
        /// The family names are read from FontHelpers once, when this class initialises, and the
        /// styles below take these copies.
        /// </summary>
        public static readonly string Lato = FontHelpers.Lato;
        public static readonly string LatoBold = FontHelpers.LatoBold;
        public static readonly string LatoSemibold = FontHelpers.LatoSemibold;
        public static readonly string ThriveIconFontFamily = FontHelpers.ThriveIconFontFamily;

        #endregion

        #region Colours

        /// <summary>
        /// These are not readonly. They start as a white bar with black text and black buttons with
        /// white text, and any reader sees whatever value is assigned at the moment it reads.
        /// </summary>
        public static Color BarBackgroundColor = Color.White;
        public static Color BarTextColor = Color.Black;
        /// <summary>
        /// Readonly, unlike the bar colours, so it keeps its starting white whatever the bar later
        /// becomes.
        /// </summary>
        public static readonly Color DefaultTitleBarColor = Color.White;
        public static Color ButtonBackgroundColor = Color.Black;
        public static Color ButtonTextColor = Color.White;

        public static readonly Color PrimaryBodyColorLight = Color.FromHex("#222222");
        public static readonly Color PrimaryBodyColorDark = Color.FromHex("#EEEEEE");
        /// <summary>
        /// PrimaryBodyColor, and every style built from it, holds the light value; the dark value
        /// is available only as PrimaryBodyColorDark.
        /// </summary>
        public static readonly Color PrimaryBodyColor = PrimaryBodyColorLight;
        public static readonly Color SecondaryBodyColor = Color.FromHex("#555555");
        public static readonly Color MetaTextColor = Color.FromHex("#767676");
        public static readonly Color PlaceholderColor = Color.FromHex("#9B9B9B");
        public static readonly Color TextBackgroundColor = Color.White;
        public static readonly Color TextPopupBackgroundColor = Color.White;
        public static readonly Color SoftBackgroundColor = Color.FromHex("#F2F2F2");
        public static readonly Color SoftGreyLight = Color.FromHex("#E6E6E6");
        public static readonly Color CommentDividerColor = Color.FromHex("#E0E0E0");
        /// <summary>
        /// LinkColor and LinkBlueColor hold the same value; the comment styles use LinkBlueColor.
        /// </summary>
        public static readonly Color LinkColor = Color.FromHex("#106DE0");
        public static readonly Color LinkBlueColor = Color.FromHex("#106DE0");
        public static readonly Color AcceptColor = Color.FromHex("#2EB600");
        public static readonly Color AttentionColor = Color.FromHex("#E28640");
        public static readonly Color ErrorColor = Color.FromHex("#D0021B");
        /// <summary>
        /// Alpha here is a fraction from 0 to 1: 0.3 gives 30% opaque black for shadows, and 0.7
        /// gives 70% for the dark end of the scrims.
        /// </summary>
        public static readonly Color ShadowColor = Color.FromRgba(0, 0, 0, 0.3);
        public static readonly Color ScrimGradientLightColor = Color.Transparent;
        public static readonly Color ScrimGradientDarkColor = Color.FromRgba(0, 0, 0, 0.7);
        public static readonly Color LightListIconLabelColor = Color.White;

        /// <summary>
        /// The theme the system asks for; Unspecified before the app starts.
        /// </summary>
        public static OSAppTheme EffectiveTheme => Application.Current?.RequestedTheme ?? OSAppTheme.Unspecified;

        #endregion

        #region Sizes

        /// <summary>
        /// The number of device pixels per layout unit, 1 until something assigns it. ScreenWidth
        /// divides by it, so a display 1080 pixels wide at density 3 gives 360, and at the default
        /// of 1 it gives the raw pixel width.
        /// </summary>
        public static float ScreenDensity = 1;
        /// <summary>
        /// Computed on each read from the current display info and ScreenDensity, so it reflects
        /// both at that moment.
        /// </summary>
        public static double ScreenWidth => DeviceDisplay.MainDisplayInfo.Width / ScreenDensity;

        /// <summary>
        /// Spacing in layout units. HorizontalMargin is the side inset used by the search results,
        /// the settings rows and the social section.
        /// </summary>
        public static readonly double HorizontalMargin = 20;
        public static readonly double GeneralPadding = 10;
        /// <summary>
        /// Some sizes are float rather than double, and they are cast to double wherever they go
        /// into a double-typed setter, as DarkListTitleLabel and DarkListIconLabel do.
        /// </summary>
        public static readonly float CardCornerRadius = 8;
        public static readonly double ButtonActivityIndicatorHeight = 30;
        public static readonly double ShadowElevation = 8;
        public static readonly double DefaultElevation = 4;
        public static readonly double BodyLineHeight = 1.2;

        /// <summary>
        /// Font sizes run from 12 to 36. SmallFontSize and GeneralMetaFontSize are both 12 but
        /// differ in type.
        /// </summary>
        public static readonly double SmallFontSize = 12;
        public static readonly float GeneralMetaFontSize = 12;
        public static readonly double GeneralFontSize = 14;
        public static readonly double MediumFontSize = 16;
        public static readonly double ModularPageParagraphSize = 16;
        public static readonly double ModularPageHeadingFourSize = 18;
        public static readonly double ListTitleLabelFontSize = 18;
        public static readonly float DarkListTitleLabelFontSize = 16;
        public static readonly double ModularPageHeadingThreeSize = 20;
        public static readonly double HeadingFontSize = 24;
        public static readonly double GiantFontSize = 28;
        public static readonly double JumboFontSize = 36;

        public static readonly double SmallIconSize = 16;
        public static readonly double ListIconSize = 20;
        public static readonly double LightListIconSize = 20;
        public static readonly double ToolbarItemSize = 24;
        public static readonly double ToolbarFilterItemSize = 24;

        #endregion

        #region Visual states

        /// <summary>
        /// Shared names for visual states; they must match the names of the states they select
        /// exactly.
        /// </summary>
        public static readonly string NormalState = "Normal";
        public static readonly string ErrorState = "Error";

        #endregion

        #region Styles

        /// <summary>
        /// Each style targets one view type. Setter values are copied in when the class
        /// initialises, so a later change to a field above does not reach a style that already
        /// exists.
        /// </summary>
        public static readonly Style LatoLabel = new Style(typeof(Label))
        {
            Setters = { new Setter { Property = Label.FontFamilyProperty, Value = Lato } }
        };

        public static readonly Style LatoBoldLabel = new Style(typeof(Label))
        {
            Setters = { new Setter { Property = Label.FontFamilyProperty, Value = LatoBold } }
        };

        public static readonly Style HeadingLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = LatoBold },
                new Setter { Property = Label.FontSizeProperty, Value = HeadingFontSize },
                new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center }
            }
        };

        /// <summary>
        /// Meta text at 14 in MetaTextColor; ContentSearchResultView uses it for a result's date.
        /// </summary>
        public static readonly Style MetaTextLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = Lato },
                new Setter { Property = Label.FontSizeProperty, Value = GeneralFontSize },
                new Setter { Property = Label.TextColorProperty, Value = MetaTextColor }
            }
        };

        /// <summary>
        /// CommentBody and CommentDisplayName differ only in weight, Lato for the body and LatoBold
        /// for the name, both at 14 in the body colour.
        /// </summary>
        public static readonly Style CommentBody = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = Lato },
                new Setter { Property = Label.FontSizeProperty, Value = GeneralFontSize },
                new Setter { Property = Label.TextColorProperty, Value = PrimaryBodyColor }
            }
        };

        public static readonly Style CommentDisplayName = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = LatoBold },
                new Setter { Property = Label.FontSizeProperty, Value = GeneralFontSize },
                new Setter { Property = Label.TextColorProperty, Value = PrimaryBodyColor }
            }
        };

        /// <summary>
        /// CommentMetaTextLabel, SocialStatistics and FieldLabel set the same three values. They
        /// are separate Style objects, so a change to one leaves the others as they are.
        /// </summary>
        public static readonly Style CommentMetaTextLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = Lato },
                new Setter { Property = Label.FontSizeProperty, Value = SmallFontSize },
                new Setter { Property = Label.TextColorProperty, Value = MetaTextColor }
            }
        };

        /// <summary>
        /// Used by SocialView's links for previous and next comments.
        /// </summary>
        public static readonly Style CommentAccentTextLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = LatoBold },
                new Setter { Property = Label.FontSizeProperty, Value = SmallFontSize },
                new Setter { Property = Label.TextColorProperty, Value = LinkBlueColor }
            }
        };

        public static readonly Style CommentActionLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = LatoBold },
                new Setter { Property = Label.FontSizeProperty, Value = SmallFontSize },
                new Setter { Property = Label.TextColorProperty, Value = SecondaryBodyColor }
            }
        };

        /// <summary>
        /// Like CommentAccentTextLabel, but at 14 instead of 12.
        /// </summary>
        public static readonly Style CommentCallToAction = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = LatoBold },
                new Setter { Property = Label.FontSizeProperty, Value = GeneralFontSize },
                new Setter { Property = Label.TextColorProperty, Value = LinkBlueColor }
            }
        };

        /// <summary>
        /// The only label style here that also centres its text vertically.
        /// </summary>
        public static readonly Style LikeCommentCommandLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = LatoBold },
                new Setter { Property = Label.FontSizeProperty, Value = GeneralFontSize },
                new Setter { Property = Label.TextColorProperty, Value = SecondaryBodyColor },
                new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center }
            }
        };

        public static readonly Style SocialStatistics = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = Lato },
                new Setter { Property = Label.FontSizeProperty, Value = SmallFontSize },
                new Setter { Property = Label.TextColorProperty, Value = MetaTextColor }
            }
        };

        /// <summary>
        /// The name and job labels pair bold 20 in the body colour with regular 14 in the meta
        /// colour.
        /// </summary>
        public static readonly Style UserProfileNameLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = LatoBold },
                new Setter { Property = Label.FontSizeProperty, Value = ModularPageHeadingThreeSize },
                new Setter { Property = Label.TextColorProperty, Value = PrimaryBodyColor }
            }
        };

        public static readonly Style UserProfileJobLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = Lato },
                new Setter { Property = Label.FontSizeProperty, Value = GeneralFontSize },
                new Setter { Property = Label.TextColorProperty, Value = MetaTextColor }
            }
        };

        public static readonly Style FieldLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = Lato },
                new Setter { Property = Label.FontSizeProperty, Value = SmallFontSize },
                new Setter { Property = Label.TextColorProperty, Value = MetaTextColor }
            }
        };

        /// <summary>
        /// The larger partner of FieldLabel: 16 in the body colour, against 12 in meta grey.
        /// </summary>
        public static readonly Style FieldValue = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = Lato },
                new Setter { Property = Label.FontSizeProperty, Value = MediumFontSize },
                new Setter { Property = Label.TextColorProperty, Value = PrimaryBodyColor }
            }
        };

        /// <summary>
        /// FieldIcon, DarkListIcon and LightListIcon all come to 20 by 20, from ListIconSize or
        /// LightListIconSize.
        /// </summary>
        public static readonly Style FieldIcon = new Style(typeof(Image))
        {
            Setters =
            {
                new Setter { Property = VisualElement.WidthRequestProperty, Value = ListIconSize },
                new Setter { Property = VisualElement.HeightRequestProperty, Value = ListIconSize }
            }
        };

        /// <summary>
        /// BasedOn adds FieldIcon's size setters to this style. The base must be declared above, or
        /// it would still be null when this initialiser runs.
        /// </summary>
        public static readonly Style FieldColoredIcon = new Style(typeof(Image))
        {
            BasedOn = FieldIcon,
            Setters = { new Setter { Property = Effects.ColoredEffect.HasColorProperty, Value = true } }
        };

        /// <summary>
        /// The float size is cast to double because Label.FontSizeProperty holds a double and a
        /// boxed float is a different type. ContentSearchResultView uses this style for result
        /// titles.
        /// </summary>
        public static readonly Style DarkListTitleLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = LatoBold },
                new Setter { Property = Label.FontSizeProperty, Value = (double)DarkListTitleLabelFontSize },
                new Setter { Property = Label.TextColorProperty, Value = PrimaryBodyColor }
            }
        };

        public static readonly Style LightListTitleLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = LatoBold },
                new Setter { Property = Label.FontSizeProperty, Value = ListTitleLabelFontSize },
                new Setter { Property = Label.TextColorProperty, Value = Color.White }
            }
        };

        /// <summary>
        /// The same white bold title at the larger heading-three size, 20 instead of 18.
        /// </summary>
        public static readonly Style LightListHeroTitleLabel = new Style(typeof(Label))
        {
            BasedOn = LightListTitleLabel,
            Setters = { new Setter { Property = Label.FontSizeProperty, Value = ModularPageHeadingThreeSize } }
        };

        /// <summary>
        /// DarkListIconLabel and LightListIconLabel share the family and the size of 12, and differ
        /// only in colour: the placeholder grey or white.
        /// </summary>
        public static readonly Style DarkListIconLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = Lato },
                new Setter { Property = Label.FontSizeProperty, Value = (double)GeneralMetaFontSize },
                new Setter { Property = Label.TextColorProperty, Value = PlaceholderColor }
            }
        };

        public static readonly Style LightListIconLabel = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = Lato },
                new Setter { Property = Label.FontSizeProperty, Value = (double)GeneralMetaFontSize },
                new Setter { Property = Label.TextColorProperty, Value = LightListIconLabelColor }
            }
        };

        /// <summary>
        /// Keeps LightListIconLabel's white text at 12 and switches only the family to bold.
        /// </summary>
        public static readonly Style LightListTypeLabel = new Style(typeof(Label))
        {
            BasedOn = LightListIconLabel,
            Setters = { new Setter { Property = Label.FontFamilyProperty, Value = LatoBold } }
        };

        public static readonly Style DarkListIcon = new Style(typeof(Image))
        {
            Setters =
            {
                new Setter { Property = VisualElement.WidthRequestProperty, Value = ListIconSize },
                new Setter { Property = VisualElement.HeightRequestProperty, Value = ListIconSize }
            }
        };

        public static readonly Style LightListIcon = new Style(typeof(Image))
        {
            Setters =
            {
                new Setter { Property = VisualElement.WidthRequestProperty, Value = LightListIconSize },
                new Setter { Property = VisualElement.HeightRequestProperty, Value = LightListIconSize }
            }
        };

        /// <summary>
        /// The two scrims are the same pair of colours in reverse order: transparent to 70% black,
        /// and 70% black to transparent.
        /// </summary>
        public static readonly Style LightToDarkScrim = new Style(typeof(GraduatedFillView))
        {
            Setters =
            {
                new Setter { Property = GraduatedFillView.StartColorProperty, Value = ScrimGradientLightColor },
                new Setter { Property = GraduatedFillView.EndColorProperty, Value = ScrimGradientDarkColor }
            }
        };

        public static readonly Style DarkToLightScrim = new Style(typeof(GraduatedFillView))
        {
            Setters =
            {
                new Setter { Property = GraduatedFillView.StartColorProperty, Value = ScrimGradientDarkColor },
                new Setter { Property = GraduatedFillView.EndColorProperty, Value = ScrimGradientLightColor }
            }
        };

        /// <summary>
        /// The 80d literal makes the value a double for HeightRequest; a plain 80 would box an int.
        /// </summary>
        public static readonly Style OrgLogoStyle = new Style(typeof(View))
        {
            Setters =
            {
                new Setter { Property = VisualElement.HeightRequestProperty, Value = 80d },
                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                new Setter { Property = View.MarginProperty, Value = new Thickness(0, 20) }
            }
        };

        /// <summary>
        /// A numeric keyboard with large, centred, bold digits, for short numeric input in one
        /// field.
        /// </summary>
        public static readonly Style CodeEntry = new Style(typeof(Entry))
        {
            Setters =
            {
                new Setter { Property = Entry.FontFamilyProperty, Value = LatoBold },
                new Setter { Property = Entry.FontSizeProperty, Value = HeadingFontSize },
                new Setter { Property = Entry.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = InputView.KeyboardProperty, Value = Keyboard.Numeric }
            }
        };

        /// <summary>
        /// A corner radius of 25 is half the height of 50, so the ends are full half-circles. The
        /// background and text colours are the values ButtonBackgroundColor and ButtonTextColor
        /// held when the class initialised; UpdateBrandedButtonColor changes those fields later but
        /// not this style.
        /// </summary>
        public static readonly Style RoundedButton = new Style(typeof(Button))
        {
            Setters =
            {
                new Setter { Property = Button.FontFamilyProperty, Value = LatoBold },
                new Setter { Property = Button.FontSizeProperty, Value = MediumFontSize },
                new Setter { Property = Button.CornerRadiusProperty, Value = 25 },
                new Setter { Property = VisualElement.HeightRequestProperty, Value = 50d },
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = ButtonBackgroundColor },
                new Setter { Property = Button.TextColorProperty, Value = ButtonTextColor }
            }
        };

        /// <summary>
        /// Takes the same ButtonBackgroundColor as RoundedButton, also read when the class
        /// initialises.
        /// </summary>
        public static readonly Style FloatingButton = new Style(typeof(Button))
        {
            BasedOn = RoundedButton,
            Setters = { new Setter { Property = VisualElement.BackgroundColorProperty, Value = ButtonBackgroundColor } }
        };

        /// <summary>
        /// Keeps the half-height rule at a smaller size: a radius of 20 on a height of 40.
        /// </summary>
        public static readonly Style PillButton = new Style(typeof(Button))
        {
            BasedOn = RoundedButton,
            Setters =
            {
                new Setter { Property = Button.CornerRadiusProperty, Value = 20 },
                new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d }
            }
        };

        /// <summary>
        /// Transparent with a zero border, so only the text shows.
        /// </summary>
        public static readonly Style BorderlessButton = new Style(typeof(Button))
        {
            Setters =
            {
                new Setter { Property = Button.FontFamilyProperty, Value = Lato },
                new Setter { Property = Button.FontSizeProperty, Value = GeneralFontSize },
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent },
                new Setter { Property = Button.BorderWidthProperty, Value = 0d }
            }
        };

        /// <summary>
        /// Borderless text at 12 instead of 14.
        /// </summary>
        public static readonly Style InfoButton = new Style(typeof(Button))
        {
            BasedOn = BorderlessButton,
            Setters = { new Setter { Property = Button.FontSizeProperty, Value = SmallFontSize } }
        };

        public static readonly Style InfoSpan = new Style(typeof(Span))
        {
            Setters =
            {
                new Setter { Property = Span.FontFamilyProperty, Value = Lato },
                new Setter { Property = Span.FontSizeProperty, Value = GeneralFontSize }
            }
        };

        /// <summary>
        /// Bold and underlined, unlike InfoSpan's plain Lato at the same size.
        /// </summary>
        public static readonly Style SpanButton = new Style(typeof(Span))
        {
            Setters =
            {
                new Setter { Property = Span.FontFamilyProperty, Value = LatoBold },
                new Setter { Property = Span.FontSizeProperty, Value = GeneralFontSize },
                new Setter { Property = Span.TextDecorationsProperty, Value = TextDecorations.Underline }
            }
        };

        /// <summary>
        /// Targets View, so any view type can take it; it sets only the link-blue background.
        /// </summary>
        public static readonly Style FilterPancakeViewButton = new Style(typeof(View))
        {
            Setters = { new Setter { Property = VisualElement.BackgroundColorProperty, Value = LinkBlueColor } }
        };

        /// <summary>
        /// The editor base also sets a placeholder colour, which the Light and Dark variants
        /// override.
        /// </summary>
        public static readonly Style FormFieldEditorDefault = new Style(typeof(Editor))
        {
            Setters =
            {
                new Setter { Property = Editor.FontFamilyProperty, Value = Lato },
                new Setter { Property = Editor.FontSizeProperty, Value = MediumFontSize },
                new Setter { Property = Editor.TextColorProperty, Value = PrimaryBodyColor },
                new Setter { Property = Editor.PlaceholderColorProperty, Value = PlaceholderColor }
            }
        };

        /// <summary>
        /// The Light and Dark variants keep the base family and size and swap only the colours:
        /// white text with a SoftGreyLight placeholder, or black text with a SecondaryBodyColor
        /// placeholder.
        /// </summary>
        public static readonly Style FormFieldEditorLight = new Style(typeof(Editor))
        {
            BasedOn = FormFieldEditorDefault,
            Setters =
            {
                new Setter { Property = Editor.TextColorProperty, Value = Color.White },
                new Setter { Property = Editor.PlaceholderColorProperty, Value = SoftGreyLight }
            }
        };

        public static readonly Style FormFieldEditorDark = new Style(typeof(Editor))
        {
            BasedOn = FormFieldEditorDefault,
            Setters =
            {
                new Setter { Property = Editor.TextColorProperty, Value = Color.Black },
                new Setter { Property = Editor.PlaceholderColorProperty, Value = SecondaryBodyColor }
            }
        };

        #endregion

        /// <summary>
        /// Branded buttons take the bar's colours, so they follow the workspace's branding.
        /// </summary>
        public static void UpdateBrandedButtonColor()
        {
            // The static fields are written first, so code that reads them afterwards sees the bar
            // colours. The styles above already hold their own copies and keep the old values.
            ButtonBackgroundColor = BarBackgroundColor;
            ButtonTextColor = BarTextColor;

            // Without a running application, only the fields change. Otherwise the three keys are
            // set or replaced in the app's resources, and views that use them through
            // DynamicResource update.
            if (Application.Current != null)
            {
                Application.Current.Resources["BrandedButtonColor"] = BarBackgroundColor;
                // Assigned from the fields just updated, so these two keys equal the bar colours,
                // and BrandedButtonColor holds the bar background too.
                Application.Current.Resources["ButtonBackgroundColor"] = ButtonBackgroundColor;
                Application.Current.Resources["ButtonTextColor"] = ButtonTextColor;
            }
        }
    }
}
