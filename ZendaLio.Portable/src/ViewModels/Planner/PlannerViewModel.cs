/*
 * Drives the planner summary screen and holds three child lists of upcoming events (new, accepted
 * and declined), each created through the view model factory. LoadItemsCommand loads the three at
 * once and then decides whether the view-declined link shows. Its other commands open an event's
 * detail page, the full new-events list or the declined list, and the header strings come from the
 * localisation store.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Planner;

public sealed partial class PlannerViewModel : BaseViewModel
{
    private readonly INavigationService _navigationService;

    [ObservableProperty] 
    private PlannerNewEventsViewModel _newEventsViewModel;

    [ObservableProperty]
    private PlannerUpcomingAcceptedEventsViewModel _upcomingAcceptedEventsViewModel;

    [ObservableProperty]
    private PlannerUpcomingDeclinedEventsViewModel _upcomingDeclinedEventsViewModel;

    [ObservableProperty]
    private IAsyncCommand _loadItemsCommand;

    [ObservableProperty]
    private IChangeableAsyncCommand _navigateToPlannerDetailCommand;

    [ObservableProperty]
    private IChangeableAsyncCommand _navigateToPlannerNewEventsCommand;

    [ObservableProperty]
    private IChangeableAsyncCommand _navigateToUpcomingDeclinedEventsCommand;

    [ObservableProperty]
    private string _yourEventsText;

    [ObservableProperty]
    public string _viewAllText;

    [ObservableProperty]
    private string _viewDeclinedText;

    [ObservableProperty]
    private bool _showViewDeclined;

    public PlannerViewModel(IViewModelFactory viewModelFactory, IChangeableCommandFactory commandFactory, INavigationService navigationService, ILocalisationStore localisationStore)
    {
        _navigationService = navigationService;
        NewEventsViewModel = viewModelFactory.CreateViewModel<PlannerNewEventsViewModel>();
        UpcomingAcceptedEventsViewModel = viewModelFactory.CreateViewModel<PlannerUpcomingAcceptedEventsViewModel>();
        UpcomingDeclinedEventsViewModel = viewModelFactory.CreateViewModel<PlannerUpcomingDeclinedEventsViewModel>();

        YourEventsText = localisationStore.Get(Localisation.Planner.YourEvents);
        // The " >" suffix is appended to the localised text and is not part of the translation.
        ViewAllText = localisationStore.Get(Localisation.Planner.ViewAll) + " >";
        ViewDeclinedText = localisationStore.Get(Localisation.Planner.ViewDiscarded) + " >";

        LoadItemsCommand = commandFactory.CreateAsync(LoadItems);
        NavigateToUpcomingDeclinedEventsCommand = commandFactory.CreateAsync(NavigateToUpcomingDeclinedEvents);

        // The can-execute lambda admits only BaseEventDataViewModel parameters, the type the
        // execute lambda casts to.
        NavigateToPlannerDetailCommand = commandFactory.CreateAsync<object>(
            x => NavigateToPlannerDetail(x as BaseEventDataViewModel),
            x => x is BaseEventDataViewModel);

        NavigateToPlannerNewEventsCommand = commandFactory.CreateAsync(NavigateToPlannerNewEvents);
    }

    public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions
    {
        WrapInNavigationContainer = false
    };

    /// <summary>
    /// Runs the three children's LoadItemsCommand in parallel and keeps IsBusy true until all have
    /// finished.
    /// </summary>
    private async Task LoadItems()
    {
        try
        {
            IsBusy = true;

            // Task.WhenAll waits for every load even if one fails, then rethrows. The finally
            // block still runs, so ShowViewDeclined and IsBusy are updated either way.
            await Task.WhenAll(
                NewEventsViewModel.LoadItemsCommand.ExecuteAsync(),
                UpcomingAcceptedEventsViewModel.LoadItemsCommand.ExecuteAsync(),
                UpcomingDeclinedEventsViewModel.LoadItemsCommand.ExecuteAsync());
        }
        finally
        {
            // This works out to either list having items. Declined items alone give true, accepted
            // items with no declined ones give true, and two empty lists give false. A null child
            // counts as empty, since its null-conditional comparison is then false or not-true.
            ShowViewDeclined =
                (UpcomingDeclinedEventsViewModel?.AreAny == true)
                || (UpcomingAcceptedEventsViewModel?.AreAny == true && UpcomingDeclinedEventsViewModel?.AreAny != true);

            IsBusy = false;
        }
    }

    private Task NavigateToPlannerDetail(BaseEventDataViewModel selectedItem)
    {
        return _navigationService.NavigateTo<PlannerEventDetailViewModel, PlannerEventDetailNavParams>(new PlannerEventDetailNavParams
        {
            EventId = selectedItem.Id
        });
    }

    /// <summary>
    /// Opens the full new-events list as its own page through the navigation service.
    /// </summary>
    private Task NavigateToPlannerNewEvents()
    {
        return _navigationService.NavigateTo<PlannerNewEventsViewModel>();
    }

    private Task NavigateToUpcomingDeclinedEvents()
    {
        return _navigationService.NavigateTo<PlannerUpcomingDeclinedEventsViewModel>();
    }
}
