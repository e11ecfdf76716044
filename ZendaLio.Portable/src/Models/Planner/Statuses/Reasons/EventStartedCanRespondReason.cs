/*
 * Respond reason for an event that has already started, giving the EventStarted status, localised
 * short and long text, and the EventStarted user status.
 */
using Translations = ZendaLio.Portable.Localisation.Planner;

namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public sealed class EventStartedCanRespondReason : BaseCanRespondReason
{
    public override CanRespondStatus CanRespondStatus => CanRespondStatus.EventStarted;

    public override IReasonMessage GetMessage() => new ReasonMessage
    {
        Title = LocalisationStore.Get(Translations.EventStarted),
        Body = LocalisationStore.Get(Translations.EventStartedLong)
    };

    public override UserEventStatus ToUserEventStatus() => UserEventStatus.EventStarted;
}
