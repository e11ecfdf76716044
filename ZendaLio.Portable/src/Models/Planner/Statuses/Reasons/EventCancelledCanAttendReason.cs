/*
 * Attend reason for a cancelled event, giving the EventCancelled status, localised short and long
 * cancellation text, and the Cancelled user status.
 */
using Translations = ZendaLio.Portable.Localisation.Planner;

namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public sealed class EventCancelledCanAttendReason : BaseCanAttendReason
{
    public override CanAttendStatus CanAttendStatus => CanAttendStatus.EventCancelled;

    public override IReasonMessage GetMessage() => new ReasonMessage
    {
        Title = LocalisationStore.Get(Translations.Cancelled),
        Body = LocalisationStore.Get(Translations.CancelledLong)
    };

    /// <summary>
    /// EventStatus.ToUserEventStatus keeps the highest value among attend reasons, so this value's
    /// place in the enum decides whether it wins.
    /// </summary>
    public override UserEventStatus ToUserEventStatus() => UserEventStatus.Cancelled;
}
