/*
 * Lists upcoming new events from GetUpcomingNewEvents, with EventsAttendingStatus set to
 * AwaitingStatus. Paging, mapping and grouping come from PlannerEventsViewModel, and the list is
 * shown as a pushed page without a navigation container.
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

public sealed class PlannerNewEventsViewModel : PlannerEventsViewModel
{
    public PlannerNewEventsViewModel(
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
        EventsAttendingStatus = AttendingStatus.AwaitingStatus;
    }

    protected override Task LoadItems(CancellationToken? cancellationToken = null)
    {
        // The request runs on the thread pool. TakeLast(1).ToTask() waits for the observable to
        // complete and yields its last value, and an empty sequence faults the task into the catch
        // below.
        return Task.Run(async () =>
        {
            try
            {
                var response = await _apiService.GetUpcomingNewEvents(new PlannerEventsRequest
                {
                    Skip = Skip,
                    Top = SearchTop
                }).TakeLast(1).ToTask();

                // The token is checked only after the response arrives, so a cancelled load still
                // makes the call but drops its result.
                if (cancellationToken?.IsCancellationRequested == true)
                    return;

                await OnItemsUpdated(response);
            }
            catch (Exception ex)
            {
                // Only the failure path clears IsBusy here, before OnError is called.
                IsBusy = false;

                OnError(ex);
            }
        });
    }

    public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions
    {
        WrapInNavigationContainer = false
    };
}
