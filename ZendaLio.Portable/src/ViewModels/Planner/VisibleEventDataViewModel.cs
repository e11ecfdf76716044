/*
 * Backs one event row in the planner lists. It offers a command that opens the event's detail
 * page, and it keeps UserEventStatus in step when AttendingStatus changes after mapping.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Planner;

public sealed partial class VisibleEventDataViewModel : BaseEventDataViewModel
{
    private readonly INavigationService _navigationService;

    [ObservableProperty]
    private IChangeableAsyncCommand _navigateToPlannerEventCommand;

    public VisibleEventDataViewModel(
        IChangeableCommandFactory commandFactory,
        INavigationService navigationService,
        ILocalisationStore localisationStore,
        IMainThreadService mainThreadService) : base(localisationStore, mainThreadService)
    {
        _navigationService = navigationService;

        // The command is enabled only for ids above zero, so a row whose id is zero or below
        // cannot navigate.
        NavigateToPlannerEventCommand = commandFactory
            .CreateAsync(NavigateToPlannerEvent, () => _id > 0);
    }

    private Task NavigateToPlannerEvent()
    {
        return _navigationService.NavigateTo<PlannerEventDetailViewModel, PlannerEventDetailNavParams>(new PlannerEventDetailNavParams
        {
            EventId = _id
        });
    }

    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        // The base call comes first, so the AttendingStatus change is raised before
        // UserEventStatus is reassigned. Any notification from that assignment comes back here
        // under another property name, so it cannot loop.
        base.OnPropertyChanged(e);

        if (e.PropertyName == nameof(AttendingStatus))
        {
            // Recomputing from AttendingStatus alone would replace a Cancelled status set at
            // mapping time, so a Cancelled status is kept.
            if (UserEventStatus != UserEventStatus.Cancelled)
            {
                UserEventStatus = AttendingStatus.ToUserEventStatus();
            }
        }
    }
}
