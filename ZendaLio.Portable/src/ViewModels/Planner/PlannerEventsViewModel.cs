/*
 * Shared base for the planner's paged event lists. It turns each VisibleEventResource into a
 * VisibleEventDataViewModel row, groups rows by their friendly start date, and opens the event
 * detail page when a row is chosen. Subclasses supply LoadItems, each calling its own endpoint
 * with Skip and SearchTop. AppearingCommand starts InitialLoad, and during that load SearchTop is
 * null, so those requests carry no Top limit; later page loads send the base Top.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Planner;

public abstract partial class PlannerEventsViewModel : PaginatedViewModel<
    EventsResponse,
    VisibleEventResource,
    VisibleEventDataViewModel>
{
    [ObservableProperty]
    private IChangeableAsyncCommand _navigateToPlannerEventDetailCommand;

    [ObservableProperty]
    private IChangeableAsyncCommand _appearingCommand;

    protected readonly ITabApiService _apiService;
    protected readonly INavigationService _navigationService;
    protected readonly ILocalisationStore _localisationStore;
    protected readonly IChangeableCommandFactory _commandFactory;

    /// <summary>
    /// Each subclass constructor sets this to one AttendingStatus value for its list.
    /// </summary>
    public AttendingStatus EventsAttendingStatus { get; set; }

    /// <summary>
    /// True only while InitialLoad awaits the base load; SearchTop reads it.
    /// </summary>
    private bool _overrideTop;

    protected PlannerEventsViewModel(
        IChangeableCommandFactory commandFactory,
        IInsightsService insightsService,
        IMainThreadService mainThreadService,
        ITabApiService apiService,
        INavigationService navigationService,
        ILocalisationStore localisationStore)
        : base(commandFactory, insightsService, mainThreadService)
    {
        _apiService = apiService;
        _navigationService = navigationService;
        _localisationStore = localisationStore;
        _commandFactory = commandFactory;

        AppearingCommand = commandFactory.CreateAsync(() => InitialLoad());

        // The second lambda admits only BaseEventDataViewModel parameters, the same type the first
        // lambda casts to.
        NavigateToPlannerEventDetailCommand = commandFactory.CreateAsync<object>(
            x => NavigateToPlannerEventDetail(x as BaseEventDataViewModel),
            x => x is BaseEventDataViewModel);
    }

    internal int? SearchTop
    {
        get
        {
            if (_overrideTop)
                return null;

            return Top;
        }
    }

    public override async Task InitialLoad(CancellationToken? cancellationToken = null)
    {
        // Requests built while the base load runs send Top as null, and the flag is cleared once
        // that load completes.
        _overrideTop = true;
        await base.InitialLoad(cancellationToken);
        _overrideTop = false;
    }

    protected override Func<VisibleEventDataViewModel, string> GetGroupingKeySelector()
    {
        // Rows whose StartDateFriendly strings are equal end up under one group key.
        return x => x.StartDateFriendly;
    }

    protected override VisibleEventDataViewModel Map(VisibleEventResource item, int index)
    {
        // Items without an Id map to null rather than to a row.
        if (!item.Id.HasValue)
            return null;

        // A cancelled item gets UserEventStatus.Cancelled whatever its attending status, so
        // IsCancelled true with AttendingStatus.Attending still yields Cancelled. Otherwise the
        // status comes from AttendingStatus.ToUserEventStatus.
        return new VisibleEventDataViewModel(
            _commandFactory,
            _navigationService,
            _localisationStore,
            _mainThreadService)
        {
            Id = item.Id.Value,
            Title = item.Title,
            Location = item.Location,
            Occurrence = item.Occurrence,
            AttendingStatus = item.AttendingStatus,
            UserEventStatus = item.IsCancelled ? UserEventStatus.Cancelled : item.AttendingStatus.ToUserEventStatus(),
            IsCancelled = item.IsCancelled,
            CalendarColor = item.CalendarColor
        };

    }

    private Task NavigateToPlannerEventDetail(BaseEventDataViewModel selectedItem)
    {
        return _navigationService.NavigateTo<PlannerEventDetailViewModel, PlannerEventDetailNavParams>(new PlannerEventDetailNavParams
        {
            EventId = selectedItem.Id
        });
    }
}
