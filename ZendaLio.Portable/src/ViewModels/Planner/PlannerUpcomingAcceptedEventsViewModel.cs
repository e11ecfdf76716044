/*
 * Lists upcoming accepted events from GetUpcomingAcceptedEvents, with EventsAttendingStatus set to
 * Attending; mapping, grouping and paging come from PlannerEventsViewModel. Unlike the new and
 * declined lists, it keeps the inherited presentation options.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Planner;

public sealed class PlannerUpcomingAcceptedEventsViewModel : PlannerEventsViewModel
{
    public PlannerUpcomingAcceptedEventsViewModel(
        IChangeableCommandFactory commandFactory,
        IInsightsService insightsService,
        IMainThreadService mainThreadService,
        ITabApiService apiService,
        INavigationService navigationService,
        ILocalisationStore localisationStore)
        : base(
            commandFactory,
            insightsService,
            mainThreadService,
            apiService,
            navigationService,
            localisationStore)
    {
        EventsAttendingStatus = AttendingStatus.Attending;
    }

    protected override Task LoadItems(CancellationToken? cancellationToken = null)
    {
        // SearchTop is null during the initial load, so the first request has no Top; later pages
        // send the base Top alongside Skip.
        return Task.Run(async () =>
        {
            try
            {
                var response = await _apiService.GetUpcomingAcceptedEvents(new PlannerEventsRequest
                {
                    Skip = Skip,
                    Top = SearchTop
                }).TakeLast(1).ToTask();

                // Cancellation discards a finished response instead of stopping the call.
                if (cancellationToken?.IsCancellationRequested == true)
                    return;

                await OnItemsUpdated(response);
            }
            catch (Exception ex)
            {
                // IsBusy is cleared before OnError, so the error handler sees it false.
                IsBusy = false;

                OnError(ex);
            }
        });
    }
}
