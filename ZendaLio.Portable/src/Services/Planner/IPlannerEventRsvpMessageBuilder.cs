/*
 * Declares turning an RSVP post result, whether it succeeded or failed, into a
 * SummaryReasonMessage.
 */
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Planner.Statuses.Reasons;

namespace ZendaLio.Portable.Services.Planner
{
    public interface IPlannerEventRsvpMessageBuilder
    {
        SummaryReasonMessage GetMessageForResponse(ToolkitResult<PlannerEventRsvpResponse> response);
    }
}
