/*
 * Lets the user choose to attend or not attend a planner event and submit that reply. Init must
 * run first to set the event id and the occurrence view model. CheckExistingAttendingStatusCommand
 * then loads the saved reply, the CanAttend and CanRespond flags and any status message. Until
 * that load ends, ExistingStatus is null and submission stays disabled.
 * UpdateAttendingStatusCommand changes the selected reply. RsvpToEventCommand posts a request that
 * the occurrence view model builds, then opens the confirmation popup with the result. Whenever a
 * property read by CanRsvp changes, OnPropertyChanged re-evaluates the submit command.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Planner;
using ZendaLio.Portable.ViewModels.Planner.Occurrences;

namespace ZendaLio.Portable.ViewModels.Planner
{
    using General = ZendaLio.Portable.Localisation.General;
    public sealed partial class PlannerEventRsvpPopupViewModel : BaseViewModel, IBaseViewModel<PlannerEventRsvpPopupNavParams>
    {
        private readonly ITabApiService _apiService;

        private readonly INavigationService _navigationService;

        private readonly IInsightsService _insightsService;

        private readonly IPlannerEventRsvpMessageBuilder _messageBuilder;

        /// <summary>
        /// Starts as AwaitingStatus, which CanRsvp always rejects, so nothing can be submitted
        /// before a reply is chosen or loaded.
        /// </summary>
        [ObservableProperty]
        private AttendingStatus _attendingStatus = AttendingStatus.AwaitingStatus;

        /// <summary>
        /// Null until CheckExistingAttendingStatus finishes. It becomes AwaitingStatus if that load
        /// throws.
        /// </summary>
        [ObservableProperty]
        private AttendingStatus? _existingStatus;

        [ObservableProperty]
        private IChangeableAsyncCommand _popPopupCommand;

        [ObservableProperty]
        private IChangeableAsyncCommand _rsvpToEventCommand;

        [ObservableProperty]
        private IChangeableAsyncCommand _checkExistingAttendingStatusCommand;

        [ObservableProperty]
        private ICommand _updateAttendingStatusCommand;

        [ObservableProperty]
        private string _iAmAttendingText;

        [ObservableProperty]
        private string _notAttendingText;

        [ObservableProperty]
        private string _submitButtonText;

        [ObservableProperty]
        private bool _canRespond;

        [ObservableProperty]
        private bool _canAttend;

        [ObservableProperty]
        private IOccurrenceViewModel _occurrenceViewModel;

        [ObservableProperty]
        private string _statusMessage;

        public PlannerEventRsvpPopupViewModel(
            IChangeableCommandFactory commandFactory,
            ITabApiService apiService,
            INavigationService navigationService,
            ILocalisationStore localisationStore,
            IInsightsService insightsService,
            IPlannerEventRsvpMessageBuilder messageBuilder)
        {
            _apiService = apiService;

            _navigationService = navigationService;

            _insightsService = insightsService;

            _messageBuilder = messageBuilder;

            IAmAttendingText = localisationStore.Get(Localisation.Planner.RSVPAttending);

            NotAttendingText = localisationStore.Get(Localisation.Planner.RSVPNotAttending);

            SubmitButtonText = localisationStore.Get(General.Submit);

            PopPopupCommand = commandFactory.CreateAsync(navigationService.PopPopupAsync);

            RsvpToEventCommand = commandFactory.CreateAsync(RsvpToEvent, CanRsvp);

            CheckExistingAttendingStatusCommand = commandFactory.CreateAsync(CheckExistingAttendingStatus);

            UpdateAttendingStatusCommand = commandFactory.Create(
                status =>
                {
                    UpdateAttendingStatus(status);
                },
                status =>
                {
                    // Any parameter that is not an AttendingStatus, null included, makes the
                    // command unable to execute, so the cast in UpdateAttendingStatus only sees
                    // AttendingStatus values.
                    return status is AttendingStatus;
                });
        }

        /// <summary>
        /// Stays 0 until Init runs, and CanRsvp treats 0 as no event.
        /// </summary>
        public int PlannerEventId { get; private set; }

        public event EventHandler Disappearing;

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // These are the inputs of CanRsvp. IsBusy is among them so the submit button turns off
            // while a request runs and comes back when the finally block clears it.
            if (e.PropertyName == nameof(PlannerEventId)
                || e.PropertyName == nameof(ExistingStatus)
                || e.PropertyName == nameof(CanRespond)
                || e.PropertyName == nameof(CanAttend)
                || e.PropertyName == nameof(AttendingStatus)
                || e.PropertyName == nameof(IsBusy))
            {
                RsvpToEventCommand.ChangeCanExecute();                
            }
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            return new PushPopupNavigationPresentationOptions
            {
                WrapInNavigationContainer = false
            };
        }

        public void Init(PlannerEventRsvpPopupNavParams navParams)
        {
            PlannerEventId = navParams.EventId;

            OccurrenceViewModel = navParams.OccurrenceViewModel;
        }

        public void OnDisappearing()
        {
            Disappearing?.Invoke(this, EventArgs.Empty);
        }

        private async Task CheckExistingAttendingStatus()
        {
            try
            {
                IsBusy = true;

                // TakeLast(1) with ToTask waits for the observable to complete and uses only its
                // final value. If the sequence is empty the task faults, and the catch block
                // handles it.
                var eventRsvpResponse = await _apiService.CheckPlannerEventAttendingStatus(PlannerEventId)
                    .TakeLast(1)
                    .ToTask();

                ExistingStatus = eventRsvpResponse.AttendingStatus;

                // With no saved reply yet, Attending is preselected. For example, ExistingStatus =
                // AwaitingStatus gives AttendingStatus = Attending, so the two differ and
                // submitting is possible. A saved reply is preselected unchanged, which makes the
                // two equal, so CanRsvp refuses until the user changes it.
                AttendingStatus = ExistingStatus.Value == AttendingStatus.AwaitingStatus
                    ? AttendingStatus.Attending
                    : ExistingStatus.Value;

                CanAttend = eventRsvpResponse.EventStatus.CanAttend;

                CanRespond = eventRsvpResponse.EventStatus.CanRespond;

                // The response is wrapped as a result with false as its first argument so the
                // shared message builder can read it. The body is shown only when the builder
                // reports errors.
                var reasonMessage = _messageBuilder.GetMessageForResponse(new ToolkitResult<PlannerEventRsvpResponse>(false, eventRsvpResponse));

                StatusMessage = reasonMessage?.ErrorCount > 0
                    ? reasonMessage.Body
                    : null;
            }
            catch (Exception e)
            {
                OnError(e);

                // A failed load still makes ExistingStatus non-null. CanRespond keeps its earlier
                // value, which is false if it never loaded.
                ExistingStatus = AttendingStatus.AwaitingStatus;
            }
            finally
            {
                IsBusy = false;
            }
        }

        private bool CanRsvp()
        {
            // Refuses while busy, when the event forbids responses, or before Init has set an id.
            if (IsBusy || !CanRespond || PlannerEventId == default)
                return false;

            if (ExistingStatus is null)
                return false;

            // Resubmitting the saved reply is only allowed for Attending while the occurrence is
            // being edited. For example, saved Attending with Attending selected and IsEditing
            // true falls through and returns CanAttend. Saved NotAttending with NotAttending
            // selected returns false.
            if (ExistingStatus == AttendingStatus)
            {
                if (OccurrenceViewModel.IsEditing == false
                    || AttendingStatus != AttendingStatus.Attending)
                {
                    return false;
                }
            }

            // Attending also depends on the event allowing attendance. AwaitingStatus and any
            // other value return false.
            return AttendingStatus switch
            {
                AttendingStatus.Attending => CanAttend,
                AttendingStatus.NotAttending => true,
                _ => false
            };
        }

        private async Task RsvpToEvent()
        {
            try
            {
                IsBusy = true;

                // The occurrence view model completes a seed request that carries only the chosen
                // reply type.
                var eventRsvpRequest = OccurrenceViewModel.BuildRequest(new PlannerEventRsvpRequest
                {
                    EventReplyType = AttendingStatus
                });

                var requestResult = await _apiService.PostRsvpToEvent(eventRsvpRequest, PlannerEventId);

                // The confirmation popup gets the raw result whether it succeeded or not. If the
                // post throws, this navigation is skipped and the error is only reported.
                await _navigationService.NavigateTo<PlannerEventRsvpConfirmationPopupViewModel, PlannerEventRsvpConfirmationPopupNavParams>(new PlannerEventRsvpConfirmationPopupNavParams
                {
                    EventRsvpResponseResult = requestResult
                });
            }
            catch (Exception e)
            {
                OnError(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void UpdateAttendingStatus(object attendingStatus)
        {
            // The cast is safe because the command's can-execute check lets only AttendingStatus
            // values through.
            AttendingStatus = (AttendingStatus)attendingStatus;
        }

        private void OnError(Exception ex)
        {
            // The report runs without being awaited, so error handling never blocks the UI flow or
            // throws back into the caller.
            _insightsService.Report(ex).FireAndForgetSafeAsyncConfigureAwaitFalse(null);
        }
    }
}
