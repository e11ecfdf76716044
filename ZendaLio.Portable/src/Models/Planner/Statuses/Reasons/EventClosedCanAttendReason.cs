/*
 * Attend reason for a closed event, giving the EventClosed status, localised short and long closed
 * text, and the Closed user status for event summaries.
 */
using Translations = ZendaLio.Portable.Localisation.Planner;

namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public sealed class EventClosedCanAttendReason : BaseCanAttendReason
{
    public override CanAttendStatus CanAttendStatus => CanAttendStatus.EventClosed;

    public override IReasonMessage GetMessage() => new ReasonMessage
    {
        Title = LocalisationStore.Get(Translations.EventClosed),
        Body = LocalisationStore.Get(Translations.EventClosedLong)
    };

    public override UserEventStatus ToUserEventStatus() => UserEventStatus.Closed;
}
