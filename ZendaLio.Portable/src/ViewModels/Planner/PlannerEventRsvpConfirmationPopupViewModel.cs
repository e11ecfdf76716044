/*
 * Shows the outcome of an RSVP submission in a popup. Init reads the result carried in the
 * navigation parameters and keeps its response. It passes the whole result, even a null one, to
 * the message builder, whose title, body and error count become the bound text and error flags.
 * The close command only pops the popup through the navigation service.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Planner;

namespace ZendaLio.Portable.ViewModels.Planner
{
    using General = ZendaLio.Portable.Localisation.General;
    public sealed partial class PlannerEventRsvpConfirmationPopupViewModel : BaseViewModel, IBaseViewModel<PlannerEventRsvpConfirmationPopupNavParams>
    {
        private readonly IPlannerEventRsvpMessageBuilder _messageBuilder;

        [ObservableProperty]
        private IChangeableAsyncCommand _popPopupCommand;

        [ObservableProperty]
        private string _bodyText;

        [ObservableProperty]
        private string _closeText;

        [ObservableProperty]
        private PlannerEventRsvpResponse _eventRsvpResponse;

        [ObservableProperty]
        private bool _isError;

        [ObservableProperty]
        private bool _areMultipleErrors;

        public PlannerEventRsvpConfirmationPopupViewModel(
            IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            ILocalisationStore localisationStore,
            IPlannerEventRsvpMessageBuilder messageBuilder)
        {
            _messageBuilder = messageBuilder;

            CloseText = localisationStore.Get(General.Close);

            // The command wraps the navigation method directly, so closing keeps no state and does
            // no work of its own.
            PopPopupCommand = commandFactory.CreateAsync(navigationService.PopPopupAsync);
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            // Pushed as a bare popup, without a surrounding navigation container.
            return new PushPopupNavigationPresentationOptions
            {
                WrapInNavigationContainer = false
            };
        }

        public void Init(PlannerEventRsvpConfirmationPopupNavParams navParams)
        {
            var eventRsvpResponseToolkitResult = navParams.EventRsvpResponseResult;

            // A null result leaves EventRsvpResponse null, while the builder still receives the
            // null result.
            EventRsvpResponse = eventRsvpResponseToolkitResult?.Result;

            var reasonMessage = _messageBuilder.GetMessageForResponse(eventRsvpResponseToolkitResult);

            // The two flags follow from ErrorCount: with 0 both are false, with 1 only IsError is
            // set, and with 2 or more both are set.
            IsError = reasonMessage.ErrorCount > 0;

            AreMultipleErrors = reasonMessage.ErrorCount > 1;

            Title = reasonMessage?.Title;

            BodyText = reasonMessage?.Body;
        }
    }
}
