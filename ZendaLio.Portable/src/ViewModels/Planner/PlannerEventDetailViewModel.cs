/*
 * Shows one planner event as a modal page: Init stores the event id, LoadEventCommand fetches the
 * event, and a second request fetches the user's RSVP state for it. The event response fills the
 * display properties and builds an occurrence view model. The RSVP result then sets times,
 * attendance, the started/finished banner and finally Loaded, so both requests must finish for the
 * page to leave its loading state. Property changes from this view model and from the occurrence
 * view model both pass through ViewModelPropertyChanged, which re-evaluates the RSVP and
 * edit-response commands. Closing an RSVP popup triggers a fresh status check, and any failure
 * replaces the content with an error view model.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.ViewModels.Planner.Occurrences;

namespace ZendaLio.Portable.ViewModels.Planner
{
    using Planner = ZendaLio.Portable.Localisation.Planner;
    using General = ZendaLio.Portable.Localisation.General;
    public sealed partial class PlannerEventDetailViewModel : BaseEventDataViewModel,
                                                                  IBaseViewModel<PlannerEventDetailNavParams>
    {
        private readonly ITabApiService _apiService;
        private readonly ILocalisationStore _localisationStore;
        private readonly IChangeableCommandFactory _commandFactory;
        private readonly INavigationService _navigationService;
        private readonly IViewModelFactory _viewModelFactory;
        private readonly IInsightsService _insightsService;
        private readonly ILocalisationService _localisationService;
        private readonly IAnalyticsService _analyticsService;
        private readonly IAppBadgeIconSetter _appBadgeIconSetter;

        [ObservableProperty]
        private string _description;

        [ObservableProperty]
        private string _createdByDisplayName;

        [ObservableProperty]
        private string _createdDate;

        [ObservableProperty]
        private string _createdByProfilePictureUrl;

        [ObservableProperty]
        private string _editResponseButtonText;

        [ObservableProperty]
        private string _rsvpButtonText;

        [ObservableProperty]
        private bool _canUpdateResponse;

        [ObservableProperty]
        private bool _canRespond;

        [ObservableProperty]
        private IChangeableAsyncCommand _editResponseCommand;

        [ObservableProperty]
        private IChangeableAsyncCommand _rsvpToEventCommand;

        [ObservableProperty]
        private ICommand _loadEventCommand;

        [ObservableProperty]
        private ICommand _disappearingCommand;

        [ObservableProperty]
        private ICommand _closeCommand;

        [ObservableProperty]
        private IOccurrenceViewModel _occurrenceViewModel;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(IsError))]
        private bool _loaded;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(IsError))]
        private ErrorContentViewModel _errorContentViewModel;

        [ObservableProperty]
        private bool _showBanner;

        [ObservableProperty]
        private string _bannerText;

        /// <summary>
        /// Holds the most recently opened RSVP popup so its Disappearing handler can be detached
        /// again once it fires.
        /// </summary>
        private PlannerEventRsvpPopupViewModel _rsvpViewModel;

        /// <summary>
        /// Derived rather than stored; the NotifyPropertyChangedFor attributes on Loaded and
        /// ErrorContentViewModel raise its change notification.
        /// </summary>
        public bool IsError => ErrorContentViewModel != null;

        /// <summary>
        /// Starts true, so before any status arrives ShowEditResponseButton is true and
        /// ShowRsvpButton is false, because a missing occurrence view model counts as not editing.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(ShowEditResponseButton), nameof(ShowRsvpButton))]
        private bool _hasRespondedToRsvp = true;

        public PlannerEventDetailViewModel(ITabApiService apiService,
                                           ILocalisationStore localisationStore,
                                           IChangeableCommandFactory commandFactory,
                                           INavigationService navigationService,
                                           IViewModelFactory viewModelFactory,
                                           IMainThreadService mainThreadService,
                                           IInsightsService insightsService,
                                           IAnalyticsService analyticsService,
                                           IAppBadgeIconSetter appBadgeIconSetter,
                                           ILocalisationService localisationService)
            : base(localisationStore, mainThreadService)
        {
            _apiService = apiService;
            _localisationStore = localisationStore;
            _commandFactory = commandFactory;
            _navigationService = navigationService;
            _viewModelFactory = viewModelFactory;
            _insightsService = insightsService;
            _analyticsService = analyticsService;
            _appBadgeIconSetter = appBadgeIconSetter;
            _localisationService = localisationService;
            EditResponseButtonText = _localisationStore.Get(Planner.EditResponse);
            RsvpButtonText = _localisationStore.Get(Planner.Rsvp);
            // Commands are built once; their can-execute predicates are re-read only when
            // ChangeCanExecute is called, which ViewModelPropertyChanged and Init do.
            EditResponseCommand = _commandFactory.CreateAsync(EditResponse, CanExecuteEditResponse);
            RsvpToEventCommand = _commandFactory.CreateAsync(RsvpToEvent, CanExecuteRsvpToEvent);
            LoadEventCommand = _commandFactory.Create(LoadEvent, CanExecute);
            DisappearingCommand = _commandFactory.Create(Disappearing);
            CloseCommand = _commandFactory.CreateAsync(Close);
        }

        public bool ShowEditResponseButton => HasRespondedToRsvp && !(OccurrenceViewModel?.IsEditing ?? false);

        /// <summary>
        /// Parsed as (responded and editing) or not responded: an unanswered invite shows RSVP, and
        /// an answered one shows RSVP only while the occurrence is being edited, which is when
        /// ShowEditResponseButton is hidden.
        /// </summary>
        public bool ShowRsvpButton => HasRespondedToRsvp && (OccurrenceViewModel?.IsEditing ?? false) || !HasRespondedToRsvp;

        public override IPresentationOptions GetPresentationOptions() => new PushModalNavigationPresentationOptions { WrapInNavigationContainer = true };

        /// <summary>
        /// Routes every property change of this view model through the same command-refresh logic
        /// used for the occurrence view model's changes.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            ViewModelPropertyChanged(e);
        }

        public void Init(PlannerEventDetailNavParams navParams)
        {
            Id = navParams.EventId;
            // The RSVP predicate depends on Id > 0, so it is re-evaluated once the id is known.
            RsvpToEventCommand.ChangeCanExecute();
        }

        private void LoadEvent()
        {
            try
            {
                // TakeLast(1) delivers only the final value, and only when the sequence completes;
                // errors inside the sequence reach OnError through the second callback, while the
                // catch covers exceptions thrown while building or subscribing.
                _apiService.GetEvent(new PlannerEventRequest {Id = Id})
                           .TakeLast(1)
                           .Subscribe(result => OnEventDetails(result),
                                      ex => OnError(ex));
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        private void OnEventDetails(ToolkitResult<EventResponse> eventResponseToolkitResult)
        {
            var eventResponse = eventResponseToolkitResult.Result;

            // A null payload or an unsuccessful result is treated like a missing event and shows
            // the error content.
            if (eventResponse is null || !eventResponseToolkitResult.Succeeded)
            {
                SetError();
                return;
            }

            Title = eventResponse.Title;
            Location = eventResponse.Location;
            Occurrence = eventResponse.Occurrence;
            Description = eventResponse.Description;
            CalendarColor = eventResponse.CalendarColor;
            CanUpdateResponse = eventResponse.AllowAttendeesResponseUpdates;
            CreatedDate = eventResponse.CreatedDate.ToLongDateWithoutDay();
            // Left null when the author name is missing or empty; otherwise the localised
            // created-by text is formatted with the name.
            CreatedByDisplayName = string.IsNullOrEmpty(eventResponse?.AuthorInfo?.DisplayName) ? null : _localisationStore.Get(General.CreatedBy, eventResponse?.AuthorInfo?.DisplayName);
            CreatedByProfilePictureUrl = eventResponse?.AuthorInfo?.ProfileImageUrl;

            // Detaching before attaching keeps at most one subscription of this handler on the
            // instance.
            OccurrenceViewModel = Occurrence.GetViewModel(_viewModelFactory);

            (OccurrenceViewModel as BaseViewModel).PropertyChanged -= OccurrenceViewModel_PropertyChanged;
            (OccurrenceViewModel as BaseViewModel).PropertyChanged += OccurrenceViewModel_PropertyChanged;

            // The status request runs only after OccurrenceViewModel exists, because
            // OnStatusChange calls into it.
            CheckAttendingStatus();
        }

        private void Disappearing()
        {
            // Detaches from the occurrence view model when the page goes away, so its changes no
            // longer reach this view model.
            if (OccurrenceViewModel is BaseViewModel viewModel)
            {
                viewModel.PropertyChanged -= OccurrenceViewModel_PropertyChanged;
            }
        }

        private void OccurrenceViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) => ViewModelPropertyChanged(e);

        private void ViewModelPropertyChanged(PropertyChangedEventArgs e)
        {
            // Refreshes both commands when a property their predicates read changes, including
            // names the occurrence view model reports as relevant; for example, HasRespondedToRsvp
            // going from true to false re-evaluates both.
            if (e.PropertyName == nameof(Id) ||
                e.PropertyName == nameof(CanRespond) ||
                e.PropertyName == nameof(UserEventStatus) ||
                e.PropertyName == nameof(HasRespondedToRsvp) ||
                (_occurrenceViewModel?.ShouldChangeRsvpCanExecute(e.PropertyName) ?? false) ||
                (_occurrenceViewModel?.ShouldChangeEditResponseCanExecute(e.PropertyName) ?? false))
            {
                RsvpToEventCommand.ChangeCanExecute();
                EditResponseCommand.ChangeCanExecute();
            }

            // The button visibility properties read IsEditing on the occurrence view model, which
            // this view model cannot observe directly, so they are raised here.
            if (_occurrenceViewModel?.ShouldNotifyIsEditingPropertyChanged(e.PropertyName) ?? false)
            {
                OnPropertyChanged(nameof(ShowEditResponseButton));
                OnPropertyChanged(nameof(ShowRsvpButton));
            }
        }

        private void CheckAttendingStatus()
        {
            try
            {
                _apiService.CheckPlannerEventAttendingStatus(Id)
                           .TakeLast(1)
                           .Subscribe(result => OnStatusChange(result),
                                      ex => OnError(ex));
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        private void OnStatusChange(PlannerEventRsvpResponse updatedStatus)
        {
            if (updatedStatus == null) return;

            OccurrenceViewModel.SetStartTime(updatedStatus.StartSelection); //needs to be done before calling SetInitialState
            OccurrenceViewModel.SetEndTime(updatedStatus.EndSelection);     //needs to be done before calling SetInitialState
            OccurrenceViewModel.SetInitialState(updatedStatus.AttendingStatus);

            // CanRespond feeds both command predicates; its change notification refreshes them
            // through ViewModelPropertyChanged.
            CanRespond = updatedStatus.EventStatus.CanRespond;
            // For an event from 10:00 to 11:00: at 9:00 there is no banner and the text is null;
            // at 10:30 the started text shows; at 11:30 the finished text shows.
            ShowBanner = DateTime.Now > Occurrence.Start;
            BannerText = ShowBanner
                ? DateTime.Now > Occurrence.End
                    ? _localisationStore.Get(Planner.EventFinishedLong)
                    : _localisationStore.Get(Planner.EventStartedLong)
                : null;

            OnAttendingStatusChange(updatedStatus.AttendingStatus);

            // Raised explicitly as well as assigned, so listeners and the command refresh run even
            // when the computed status compares equal to the previous one.
            UserEventStatus = updatedStatus.ToUserEventStatus();
            OnPropertyChanged(nameof(UserEventStatus));

            // Set last so the view leaves its loading state only after all attendance-related
            // values are in place.
            Loaded = true;
        }

        private void OnAttendingStatusChange(AttendingStatus updatedAttendingStatus)
        {
            var previousAttendingStatus = AttendingStatus; // must be done before changing AttendingStatus
            AttendingStatus = updatedAttendingStatus;
            // Any status above AwaitingStatus counts as a reply; AwaitingStatus itself means the
            // user has not responded.
            HasRespondedToRsvp = AttendingStatus > AttendingStatus.AwaitingStatus;

            // When a re-check returns the same status, the assignment may not announce anything,
            // so the change is raised here to let listeners refresh after a popup closes.
            if (previousAttendingStatus == updatedAttendingStatus)
            {
                OnPropertyChanged(nameof(AttendingStatus));
            }
        }

        /// <summary>
        /// Always ends loading too, so a failure in either request replaces the content instead of
        /// leaving the page loading.
        /// </summary>
        private void SetError()
        {
            ErrorContentNavParams navParams = new ErrorContentNavParams
            {
                ErrorTitle = _localisationStore.Get(Errors.Oops),
                ErrorMessage = _localisationStore.Get(Planner.Gone)
            };

            ErrorContentViewModel = _viewModelFactory.CreateViewModel<ErrorContentViewModel, ErrorContentNavParams>(navParams);

            Loaded = true;
        }

        private void OnError(Exception ex)
        {
            // The report is not awaited, so the error content appears without waiting for it.
            _insightsService.Report(ex).FireAndForgetSafeAsyncConfigureAwaitFalse();
            SetError();
        }

        private void HandleRsvpDisappearing(object sender, EventArgs e)
        {
            // The handler removes itself, so each opened popup triggers exactly one status
            // re-check.
            _rsvpViewModel.Disappearing -= HandleRsvpDisappearing;
            CheckAttendingStatus();
        }

        /// <summary>
        /// Id is 0 until Init supplies a positive event id, which keeps loading disabled until
        /// then.
        /// </summary>
        private bool CanExecute() => Id > 0;

        /// <summary>
        /// Comparing with true treats a missing occurrence view model as not allowed.
        /// </summary>
        private bool CanExecuteEditResponse() => Id > 0 &&
                                                 CanRespond &&
                                                 HasRespondedToRsvp &&
                                                 _occurrenceViewModel?.CanEditResponse() == true;

        private bool CanExecuteRsvpToEvent() => Id > 0 &&
                                                CanRespond &&
                                                (_occurrenceViewModel?.CanRsvpToEvent(HasRespondedToRsvp) ?? false);

        /// <summary>
        /// Passes RsvpToEvent as a callback so the occurrence view model can open the RSVP popup as
        /// part of editing.
        /// </summary>
        private Task EditResponse() => OccurrenceViewModel.EditResponse(RsvpToEvent);

        private async Task RsvpToEvent()
        {
            // The popup receives the same occurrence view model instance, so selections made there
            // are the ones this page shows.
            _rsvpViewModel = await _navigationService.NavigateTo<PlannerEventRsvpPopupViewModel, PlannerEventRsvpPopupNavParams>(new PlannerEventRsvpPopupNavParams
            {
                EventId = _id,
                OccurrenceViewModel = OccurrenceViewModel,
            });

            // Subscribed after navigation returns the popup view model; when the popup disappears
            // the attendance status is fetched again.
            _rsvpViewModel.Disappearing += HandleRsvpDisappearing;
        }

        /// <summary>
        /// Matches the modal presentation chosen in GetPresentationOptions.
        /// </summary>
        private Task Close() => _navigationService.CloseModal();
    }
}
