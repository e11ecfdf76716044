/*
 * Respond reason for an event that has finished, giving the EventFinished status, localised short
 * and long text, and the EventFinished user status for display.
 */
using Translations = ZendaLio.Portable.Localisation.Planner;

namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public sealed class EventFinishedCanRespondReason : BaseCanRespondReason
{
    public override CanRespondStatus CanRespondStatus => CanRespondStatus.EventFinished;

    public override IReasonMessage GetMessage() => new ReasonMessage
    {
        Title = LocalisationStore.Get(Translations.EventFinished),
        Body = LocalisationStore.Get(Translations.EventFinishedLong)
    };

    public override UserEventStatus ToUserEventStatus() => UserEventStatus.EventFinished;
}
