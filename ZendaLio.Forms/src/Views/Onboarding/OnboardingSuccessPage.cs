/*
 * Shows a fixed, centred success message with one button. The button's command is bound by name to
 * NextCommand on whatever binding context the page is given. The texts are looked up once, in the
 * constructor, and are not bound.
 */
using ZendaLio.Portable.Services;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using OnboardingStrings = ZendaLio.Portable.Localisation.Onboarding;

namespace ZendaLio.Forms.Views.Onboarding
{
    /// <summary>
    /// Tells the user that the registration is done. Start exploring runs the NextCommand of the
    /// onboarding view model the page is given.
    /// </summary>
    public sealed class OnboardingSuccessPage : TABContentPage
    {
        public OnboardingSuccessPage(ILocalisationService localisationService)
        {
            // The navigation back button is hidden, so the start exploring button is this page's
            // way onward.
            NavigationPage.SetHasBackButton(this, false);

            Content = new StackLayout
            {
                Padding = new Thickness(30, 20),
                Spacing = 15,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    new Label
                    {
                        // If the binding context has no NextCommand, the button has no command,
                        // since the path is a plain string.
                        Text = localisationService.Get(OnboardingStrings.YoureIn),
                        FontAttributes = FontAttributes.Bold,
                        HorizontalTextAlignment = TextAlignment.Center
                    },
                    new Label
                    {
                        Text = localisationService.Get(OnboardingStrings.RegistrationSuccessful),
                        HorizontalTextAlignment = TextAlignment.Center
                    },
                    new Button { Text = localisationService.Get(OnboardingStrings.StartExploring) }
                        .Bind(Button.CommandProperty, "NextCommand")
                }
            };
        }
    }
}
