/*
 * Code-built page for choosing the environment and organisation the app is configured for. Every
 * input binds two-way to the AppConfigurationViewModel in BindingContext, so edits go straight
 * into the view model. The view model's load command runs when the page appears, and the Save
 * button runs its save command.
 */
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using GeneralStrings = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The environment picker: the environment the app talks to, the workspace it is built for, and
    /// whether the test settings show. Saving stores them, logs out and quits; the next start uses
    /// them.
    /// </summary>
    public sealed class AppConfigurationPage : TABContentPage
    {
        /// <summary>
        /// Null when the BindingContext is not an AppConfigurationViewModel; the call in
        /// OnAppearing then does nothing.
        /// </summary>
        AppConfigurationViewModel ViewModel => BindingContext as AppConfigurationViewModel;

        public AppConfigurationPage(ILocalisationService localisationService)
        {
            Title = localisationService.Get(GeneralStrings.Organisation);
            // The first label echoes the chosen key with a fixed "Environment: " prefix. The
            // list's two-way selection writes back to EnvironmentKey, so picking a row updates
            // that label. Both toggles share the Toggle helper, and the save button binds to
            // SaveConfigurationCommand.
            Content = new StackLayout
            {
                Padding = new Thickness(30, 20),
                Children =
                {
                    new Label().Bind<Label, EnvironmentKey, string>(Label.TextProperty, nameof(AppConfigurationViewModel.EnvironmentKey), convert: key => "Environment: " + key),
                    new ListView { HeightRequest = 150 }
                        .Bind(ListView.ItemsSourceProperty, nameof(AppConfigurationViewModel.EnvironmentKeys))
                        .Bind(ListView.SelectedItemProperty, nameof(AppConfigurationViewModel.EnvironmentKey), BindingMode.TwoWay),
                    new Entry { Placeholder = localisationService.Get(GeneralStrings.Organisation) }
                        .Bind(Entry.TextProperty, nameof(AppConfigurationViewModel.OrgShortName), BindingMode.TwoWay),
                    Toggle(nameof(AppConfigurationViewModel.IsThriveBuild), "Workspace chosen at sign-in"),
                    Toggle(nameof(AppConfigurationViewModel.TestConfigurationEnabled), "Test configuration"),
                    new Button { Text = localisationService.Get(GeneralStrings.Save) }
                        .Bind(Button.CommandProperty, nameof(AppConfigurationViewModel.SaveConfigurationCommand))
                }
            };
        }

        /// <summary>
        /// Builds a horizontal row of a Switch and its caption; path names the view model property
        /// that the switch reads and writes two-way.
        /// </summary>
        static StackLayout Toggle(string path, string text) => new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Children =
            {
                new Switch().Bind(Switch.IsToggledProperty, path, BindingMode.TwoWay),
                new Label { Text = text, VerticalTextAlignment = TextAlignment.Center }
            }
        };

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The load command runs on every appearance, not only the first.
            ViewModel?.LoadConfigurationCommand.Execute(null);
        }
    }
}
