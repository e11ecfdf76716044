/*
 * Shows three event lists from a PlannerViewModel under their headings: events awaiting a reply,
 * accepted upcoming events and declined upcoming events. Each list block takes its own events view
 * model, found at the given path, as its binding context, and binds ItemViewModels from it. Taps
 * still go through the page's own view model, to NavigateToPlannerDetailCommand with the tapped
 * item. All three lists load through the page view model's LoadItemsCommand on every appearance.
 */
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Planner;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using GeneralStrings = ZendaLio.Portable.Localisation.General;
using PlannerStrings = ZendaLio.Portable.Localisation.Planner;

namespace ZendaLio.Forms.Views.Planner
{
    /// <summary>
    /// The planner's overview: the user's upcoming events awaiting a reply, accepted and declined,
    /// each list loaded again whenever the page appears; tapping an event opens it.
    /// </summary>
    public sealed class PlannerPage : BaseContentPage
    {
        readonly ILocalisationService _localisationService;

        /// <summary>
        /// Read at tap time, not captured, so it is the page's binding context, not the list
        /// block's, that handles navigation.
        /// </summary>
        PlannerViewModel ViewModel => BindingContext as PlannerViewModel;

        public PlannerPage(ILocalisationService localisationService)
        {
            // Stored before Build, since each list block reads it for its heading text.
            _localisationService = localisationService;

            Build();

            Title = localisationService.Get(GeneralStrings.Planner);
        }

        /// <summary>
        /// The spinner shows and runs only while IsBusy is true, below the offline banner and above
        /// the three lists.
        /// </summary>
        void Build() => Content = new StackLayout
        {
            Children =
            {
                new OfflineBannerView(),
                new ActivityIndicator()
                    .Bind(ActivityIndicator.IsRunningProperty, nameof(PlannerViewModel.IsBusy))
                    .Bind(IsVisibleProperty, nameof(PlannerViewModel.IsBusy)),
                Events(PlannerStrings.AwaitingYourResponse, nameof(PlannerViewModel.NewEventsViewModel)),
                Events(PlannerStrings.UpcomingEvents, nameof(PlannerViewModel.UpcomingAcceptedEventsViewModel)),
                Events(PlannerStrings.DiscardedEvents, nameof(PlannerViewModel.UpcomingDeclinedEventsViewModel))
            }
        };

        /// <summary>
        /// One list under its heading, bound to the list's view model at path.
        /// </summary>
        View Events(PlannerStrings heading, string path) => new StackLayout
        {
            Children =
            {
                new Label { Text = _localisationService.Get(heading), FontAttributes = FontAttributes.Bold },
                new ListView
                {
                    HasUnevenRows = true,
                    ItemTemplate = new DataTemplate(() => new ViewCell
                    {
                        View = new StackLayout
                        {
                            Children =
                            {
                                new Label().Bind(nameof(VisibleEventDataViewModel.Title)),
                                new Label().Bind(nameof(VisibleEventDataViewModel.StartDateFriendly)),
                                new Label().Bind(nameof(VisibleEventDataViewModel.TimeRange)),
                                new Label().Bind(nameof(VisibleEventDataViewModel.UserEventStatusText))
                            }
                        }
                    })
                }
                .Bind(ListView.ItemsSourceProperty, nameof(PlannerEventsViewModel.ItemViewModels))
                .Invoke(list => list.ItemTapped += (sender, e) => ViewModel?.NavigateToPlannerDetailCommand.Execute(e.Item))
            }
        }
        .Bind(BindingContextProperty, path);

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so all three lists are fetched again each time the page
            // comes back into view.
            ViewModel?.LoadItemsCommand.Execute(null);
        }
    }
}
