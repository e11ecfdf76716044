/*
 * Lists upcoming declined events from GetUpcomingDeclinedEvents, with EventsAttendingStatus set to
 * NotAttending. PlannerViewModel opens this list through its view-declined command and also loads
 * it for the summary. Paging, mapping and grouping come from the base class.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Planner;

public sealed class PlannerUpcomingDeclinedEventsViewModel : PlannerEventsViewModel
{
    public PlannerUpcomingDeclinedEventsViewModel(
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
        EventsAttendingStatus = AttendingStatus.NotAttending;
    }

    protected override Task LoadItems(CancellationToken? cancellationToken = null)
    {
        return Task.Run(async () =>
        {
            try
            {
                // Awaiting TakeLast(1).ToTask() waits for the observable to complete and uses only
                // its last emitted response.
                var response = await _apiService.GetUpcomingDeclinedEvents(new PlannerEventsRequest
                {
                    Skip = Skip,
                    Top = SearchTop
                }).TakeLast(1).ToTask();

                // A cancelled token drops the response without calling OnItemsUpdated.
                if (cancellationToken?.IsCancellationRequested == true)
                    return;

                await OnItemsUpdated(response);
            }
            catch (Exception ex)
            {
                // IsBusy is reset here only on failure.
                IsBusy = false;

                OnError(ex);
            }
        });
    }

    /// <summary>
    /// Shown as a pushed page, not wrapped in a new navigation container.
    /// </summary>
    public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions
    {
        WrapInNavigationContainer = false
    };
}
