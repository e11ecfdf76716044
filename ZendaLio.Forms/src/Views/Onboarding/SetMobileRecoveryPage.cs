/*
 * Builds the recovery-number form inside a RelativeLayout. The same layout is handed to the
 * country code entry as its ContainerLayout, where the number's country list opens over the form.
 * The form holds the logo, heading, number entry, error text, a next button with a busy indicator
 * and three optional buttons: remove, do this later and back to login. Each optional button shows
 * by its own flag on the SetMobileRecoveryViewModel. The title bar and the background colours come
 * from separate view model properties.
 */
using OnboardingStrings = ZendaLio.Portable.Localisation.Onboarding;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Onboarding;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using GeneralStrings = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Forms.Views.Onboarding
{
    /// <summary>
    /// The user sets (or removes) the mobile number that a forgotten password can be reset with.
    /// </summary>
    public sealed class SetMobileRecoveryPage : TABContentPage
    {
        readonly ILocalisationService _localisationService;
        /// <summary>
        /// This is kept as a field because Build adds the form to it and the country code entry
        /// needs this same instance.
        /// </summary>
        readonly RelativeLayout _relativeLayout;

        SetMobileRecoveryViewModel ViewModel => BindingContext as SetMobileRecoveryViewModel;

        public SetMobileRecoveryPage(ILocalisationService localisationService)
        {
            _localisationService = localisationService;

            // The layout must exist before Build runs, since Build both adds to it and passes it
            // to CountryCodeIconEntry.
            Content = _relativeLayout = new RelativeLayout();
            // Build pins the scroll view at 0, 0 and sizes it to the parent's width and height, so
            // the form fills the layout and the country list can sit on top of it. The entry binds
            // the country code and the mobile number to the view model.
            Build();

            NavigationPage.SetBackButtonTitle(this, string.Empty);
            // TitleBarColor is passed through unconverted; only the page background is turned into
            // a Color.
            this.Bind(TitleBarColorProperty, nameof(SetMobileRecoveryViewModel.TitleBarColor));
            // A null or empty BackgroundColor gives Color.Default, and any other value goes
            // through Color.FromHex.
            this.Bind<SetMobileRecoveryPage, string, Color>(BackgroundColorProperty, nameof(SetMobileRecoveryViewModel.BackgroundColor), convert: color => string.IsNullOrEmpty(color) ? Color.Default : Color.FromHex(color));
        }

        /// <summary>
        /// The form fills a relative layout, over which the number's country list opens.
        /// </summary>
        void Build() => _relativeLayout.Children.Add(new ScrollView
        {
            Content = new StackLayout
            {
                Padding = new Thickness(30, 20),
                Spacing = 15,
                Children =
                {
                    new OfflineBannerView(),
                    new TabImageView()
                        .Bind(TabImageView.SourceProperty, nameof(SetMobileRecoveryViewModel.Logo))
                        .Bind(IsVisibleProperty, nameof(SetMobileRecoveryViewModel.ShowLogo)),
                    new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center }
                        .Bind(nameof(SetMobileRecoveryViewModel.HeadingText)),
                    new CountryCodeIconEntry
                    {
                        Placeholder = _localisationService.Get(GeneralStrings.MobileNumberLabel),
                        Keyboard = Keyboard.Telephone,
                        IconSource = "phone.png",
                        ContainerLayout = _relativeLayout
                    }
                    .Bind(CountryCodeIconEntry.CountryCodeProperty, nameof(SetMobileRecoveryViewModel.CountryCode))
                    .Bind(IconEntry.TextProperty, nameof(SetMobileRecoveryViewModel.MobileNumber)),
                    new Label { HorizontalTextAlignment = TextAlignment.Center }
                        .DynamicResource(Label.TextColorProperty, "ErrorColor")
                        .Bind(nameof(SetMobileRecoveryViewModel.ErrorText)),
                    new Button { Text = _localisationService.Get(GeneralStrings.Next) }
                        .Bind(Button.CommandProperty, nameof(SetMobileRecoveryViewModel.NextCommand)),
                    new ActivityIndicator()
                        .Bind(ActivityIndicator.IsRunningProperty, nameof(SetMobileRecoveryViewModel.IsExecutingNext)),
                    new Button { Text = _localisationService.Get(OnboardingStrings.RemoveMobile) }
                        .Bind(Button.CommandProperty, nameof(SetMobileRecoveryViewModel.RemoveCommand))
                        .Bind(IsVisibleProperty, nameof(SetMobileRecoveryViewModel.ShowRemove)),
                    new Button { Text = _localisationService.Get(OnboardingStrings.DoThisLater) }
                        .Bind(Button.CommandProperty, nameof(SetMobileRecoveryViewModel.DoThisLaterCommand))
                        .Bind(IsVisibleProperty, nameof(SetMobileRecoveryViewModel.ShowDoThisLater)),
                    new Button { Text = _localisationService.Get(OnboardingStrings.BackToLogin) }
                        .Bind(Button.CommandProperty, nameof(SetMobileRecoveryViewModel.BackToLoginCommand))
                        .Bind(IsVisibleProperty, nameof(SetMobileRecoveryViewModel.ShowBackToLogin))
                }
            }
        }, Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent(parent => parent.Width), Constraint.RelativeToParent(parent => parent.Height));

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance of the page. A missing view model skips it.
            ViewModel?.AppearingCommand.Execute(null);
        }
    }
}
