/*
 * Builds the registration form, bound to a NewUserRegistrationViewModel. It has the workspace
 * logo, username and temporary password entries, an optional terms row, error text, a button that
 * runs GetTokenCommand, a busy indicator and a tappable login-info label. The page derives from
 * ChangeWorkspacePage. Its title bar and background colours both come from the view model's
 * BackgroundColor string. Each appearance runs the appearing command and then the data load.
 */
using OnboardingStrings = ZendaLio.Portable.Localisation.Onboarding;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Onboarding;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Onboarding
{
    /// <summary>
    /// A new user registers with the username and temporary password they were given, agreeing
    /// to the workspace's terms where it has any.
    /// </summary>
    public sealed class NewUserRegistrationPage : ChangeWorkspacePage
    {
        /// <summary>
        /// Build reads the fixed texts through this service, so it must be set before Build runs.
        /// </summary>
        readonly ILocalisationService _localisationService;

        NewUserRegistrationViewModel ViewModel => BindingContext as NewUserRegistrationViewModel;

        public NewUserRegistrationPage(ILocalisationService localisationService)
        {
            _localisationService = localisationService;

            Build();

            NavigationPage.SetBackButtonTitle(this, string.Empty);
            // TitleBarColorProperty takes the BackgroundColor string as it is.
            this.Bind(TitleBarColorProperty, nameof(NewUserRegistrationViewModel.BackgroundColor));
            // The page background needs a Color. A null or empty string gives Color.Default, and
            // any other string goes through Color.FromHex, so "#FFFFFF" gives white.
            this.Bind<NewUserRegistrationPage, string, Color>(BackgroundColorProperty, nameof(NewUserRegistrationViewModel.BackgroundColor), convert: color => string.IsNullOrEmpty(color) ? Color.Default : Color.FromHex(color));
        }

        /// <summary>
        /// The terms row shows only while ShowTermsAndConditions is true. Its switch writes
        /// TermsAgreed back, and tapping the label runs TermsAndConditionsCommand rather than
        /// toggling the switch. Both entries write their text back to Username and Password. The
        /// login-info label shows while LoginInfoEnabled is true and runs GoToInfoCommand when
        /// tapped.
        /// </summary>
        void Build() => Content = new ScrollView
        {
            Content = new StackLayout
            {
                Padding = new Thickness(30, 20),
                Spacing = 15,
                Children =
                {
                    new OfflineBannerView(),
                    new TabImageView().Bind(Image.SourceProperty, nameof(NewUserRegistrationViewModel.Logo)),
                    new Label
                    {
                        Text = _localisationService.Get(OnboardingStrings.RegisterYourAccount),
                        FontAttributes = FontAttributes.Bold,
                        HorizontalTextAlignment = TextAlignment.Center
                    },
                    new Entry { Placeholder = _localisationService.Get(OnboardingStrings.Username) }
                        .Bind(Entry.TextProperty, nameof(NewUserRegistrationViewModel.Username), BindingMode.TwoWay),
                    new Entry { Placeholder = _localisationService.Get(OnboardingStrings.TempPassword), IsPassword = true }
                        .Bind(Entry.TextProperty, nameof(NewUserRegistrationViewModel.Password), BindingMode.TwoWay),
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            new Switch().Bind(Switch.IsToggledProperty, nameof(NewUserRegistrationViewModel.TermsAgreed), BindingMode.TwoWay),
                            new Label { VerticalTextAlignment = TextAlignment.Center }
                                .Bind(nameof(NewUserRegistrationViewModel.TermsAndConditionsLabel))
                                .BindTapGesture(nameof(NewUserRegistrationViewModel.TermsAndConditionsCommand))
                        }
                    }
                    .Bind(IsVisibleProperty, nameof(NewUserRegistrationViewModel.ShowTermsAndConditions)),
                    new Label { HorizontalTextAlignment = TextAlignment.Center }
                        .DynamicResource(Label.TextColorProperty, "ErrorColor")
                        .Bind(nameof(NewUserRegistrationViewModel.ErrorText)),
                    new Button { Text = _localisationService.Get(OnboardingStrings.CompleteRegistration) }
                        .Bind(Button.CommandProperty, nameof(NewUserRegistrationViewModel.GetTokenCommand)),
                    new ActivityIndicator()
                        .Bind(ActivityIndicator.IsRunningProperty, nameof(NewUserRegistrationViewModel.IsGettingToken)),
                    new Label { HorizontalTextAlignment = TextAlignment.Center }
                        .Bind(nameof(NewUserRegistrationViewModel.LoginInfoLabel))
                        .Bind(IsVisibleProperty, nameof(NewUserRegistrationViewModel.LoginInfoEnabled))
                        .BindTapGesture(nameof(NewUserRegistrationViewModel.GoToInfoCommand))
                }
            }
        };

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Both commands run on every appearance, the appearing command first. A missing view
            // model skips both.
            ViewModel?.AppearingCommand.Execute(null);
            ViewModel?.LoadDataCommand.Execute(null);
        }
    }
}
