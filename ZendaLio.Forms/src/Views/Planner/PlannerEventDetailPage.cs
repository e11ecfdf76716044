/*
 * Shows one planner event from a PlannerEventDetailViewModel in a scroll view. The spinner shows
 * until Loaded is true, an ErrorContentView appears when ErrorContentViewModel is set, and the
 * details are hidden while IsError is true. The buttons for replying and for editing the reply sit
 * in the details block and show as the view model's flags say. The event is loaded on every
 * appearance, the view model is told when the page disappears, and a toolbar button closes the
 * page through CloseCommand.
 */
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Planner;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using GeneralStrings = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Forms.Views.Planner
{
    /// <summary>
    /// One planner event: when and where, what it is, who made it and the user's reply, with the
    /// button that replies (or edits the reply); the error view when the event is gone.
    /// </summary>
    public sealed class PlannerEventDetailPage : BaseContentPage
    {
        /// <summary>
        /// Null unless the context is a PlannerEventDetailViewModel; the appearing and disappearing
        /// calls then do nothing.
        /// </summary>
        PlannerEventDetailViewModel ViewModel => BindingContext as PlannerEventDetailViewModel;

        public PlannerEventDetailPage(ILocalisationService localisationService)
        {
            Build();

            // The page title is bound rather than fixed, so it follows Title whenever the view
            // model changes it.
            this.Bind(TitleProperty, nameof(PlannerEventDetailViewModel.Title));
            ToolbarItems.Add(new ToolbarItem { Text = localisationService.Get(GeneralStrings.Close) }
                .Bind(MenuItem.CommandProperty, nameof(PlannerEventDetailViewModel.CloseCommand)));
        }

        /// <summary>
        /// The error view takes ErrorContentViewModel as its own binding context, so its IsVisible
        /// binding with path "." tests that view model itself and shows only when one is set.
        /// Location.Name is a property path, so a null Location leaves its label empty.
        /// </summary>
        void Build() => Content = new ScrollView
        {
            Content = new StackLayout
            {
                Padding = new Thickness(20),
                Children =
                {
                    new OfflineBannerView(),
                    new ActivityIndicator { IsRunning = true }
                        .Bind(IsVisibleProperty, nameof(PlannerEventDetailViewModel.Loaded), converter: FuncValueConverters.BooleanNegation),
                    new ErrorContentView()
                        .Bind(BindingContextProperty, nameof(PlannerEventDetailViewModel.ErrorContentViewModel))
                        .Bind<ErrorContentView, object, bool>(IsVisibleProperty, ".", convert: error => error != null),
                    new StackLayout
                    {
                        Children =
                        {
                            new Label { FontAttributes = FontAttributes.Bold }.Bind(nameof(PlannerEventDetailViewModel.Title)),
                            new Label()
                                .Bind(nameof(PlannerEventDetailViewModel.BannerText))
                                .Bind(IsVisibleProperty, nameof(PlannerEventDetailViewModel.ShowBanner)),
                            new Label().Bind(nameof(PlannerEventDetailViewModel.StartDateFriendly)),
                            new Label().Bind(nameof(PlannerEventDetailViewModel.TimeRange)),
                            new Label().Bind("Location.Name"),
                            new Label().Bind(nameof(PlannerEventDetailViewModel.UserEventStatusText)),
                            new Label().Bind(nameof(PlannerEventDetailViewModel.Description)),
                            new Label().Bind(nameof(PlannerEventDetailViewModel.CreatedByDisplayName)),
                            new Button()
                                .Bind(Button.TextProperty, nameof(PlannerEventDetailViewModel.RsvpButtonText))
                                .Bind(Button.CommandProperty, nameof(PlannerEventDetailViewModel.RsvpToEventCommand))
                                .Bind(IsVisibleProperty, nameof(PlannerEventDetailViewModel.ShowRsvpButton)),
                            new Button()
                                .Bind(Button.TextProperty, nameof(PlannerEventDetailViewModel.EditResponseButtonText))
                                .Bind(Button.CommandProperty, nameof(PlannerEventDetailViewModel.EditResponseCommand))
                                .Bind(IsVisibleProperty, nameof(PlannerEventDetailViewModel.ShowEditResponseButton))
                        }
                    }
                    .Bind(IsVisibleProperty, nameof(PlannerEventDetailViewModel.IsError), converter: FuncValueConverters.BooleanNegation)
                }
            }
        };

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so the event is fetched again each time the page comes
            // back into view.
            ViewModel?.LoadEventCommand.Execute(null);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Paired with the load on appearing; the view model is told each time the page leaves
            // view.
            ViewModel?.DisappearingCommand.Execute(null);
        }
    }
}
