/*
 * Turns the result of an RSVP call into one title and body for display. Messages from the attend
 * and respond reasons are merged, with OK reasons dropped. The branch then depends on how many
 * error reasons count: none gives a localised confirmation chosen by attending status, one shows
 * that reason's own text, and several are listed as bullet lines under a generic error title.
 */
using System;
using System.Linq;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.Models.Planner.Statuses.Reasons;

namespace ZendaLio.Portable.Services.Planner
{
    public sealed class PlannerEventRsvpMessageBuilder : IPlannerEventRsvpMessageBuilder
    {
        private readonly ILocalisationStore _localisationStore;

        public PlannerEventRsvpMessageBuilder(ILocalisationStore localisationStore)
        {
            _localisationStore = localisationStore;
        }
        public SummaryReasonMessage GetMessageForResponse(ToolkitResult<PlannerEventRsvpResponse> toolkitResult)
        {
            // The ?. after CanAttendReasons short-circuits the whole chain, so a null there makes
            // reasons null even when respond reasons exist. A null respond list only falls back to
            // an empty sequence.
            var reasons =
                toolkitResult?.Result?.EventStatus?.CanAttendReasons?.Select(x => x.GetMessage())
                .Concat(toolkitResult?.Result?.EventStatus?.CanRespondReasons
                            ?.Select(x =>  x.GetMessage()) ?? Enumerable.Empty<IReasonMessage>())
                .Where(x => x != null && !(x is OKCanAttendReason) && !(x is OKCanRespondReason)).ToList();

            var errorReasonMessage = new SummaryReasonMessage();
            // A succeeded result counts zero whatever reasons it carries. Otherwise the count is
            // the number of kept reasons, or zero when reasons is null.
            errorReasonMessage.ErrorCount = toolkitResult?.Succeeded == true ? 0 : reasons?.Count ?? 0;

            if (errorReasonMessage.ErrorCount == 0)
            {
                errorReasonMessage.Title = _localisationStore.Get(Localisation.Planner.ResponseReceived);

                // A null result or any other status falls through to the Unknown body.
                if (toolkitResult?.Result?.AttendingStatus == AttendingStatus.Attending)
                {
                    errorReasonMessage.Body = _localisationStore.Get(Localisation.Planner.YouAreNowAttending);
                }
                else if (toolkitResult?.Result?.AttendingStatus == AttendingStatus.NotAttending)
                {
                    errorReasonMessage.Body = _localisationStore.Get(Localisation.Planner.YouAreNotAttending);
                }
                else if (toolkitResult?.Result?.AttendingStatus == AttendingStatus.PendingApproval)
                {
                    errorReasonMessage.Body = _localisationStore.Get(Localisation.Planner.PendingApprovalLong);
                }
                else
                {
                    errorReasonMessage.Body = _localisationStore.Get(General.Unknown);
                }

                return errorReasonMessage;
            }

            if (errorReasonMessage.ErrorCount == 1)
            {
                var reason = reasons[0];
                errorReasonMessage.Title = reason.Title;
                errorReasonMessage.Body = reason.Body;
                return errorReasonMessage;
            }

            errorReasonMessage.Title = _localisationStore.Get(General.Error);

            // Joining an empty string and the body with the separator prefixes each body, so
            // bodies "Full" and "Closed" give " • Full" and " • Closed" on separate lines.
            var errorMessages =
                reasons.Select(x => string.Join(" • ", new[] { string.Empty, x.Body })).ToList();

            var errorMessage = string.Join(System.Environment.NewLine, errorMessages);
            errorReasonMessage.Body = errorMessage;

            return errorReasonMessage;
        }
    }
}
