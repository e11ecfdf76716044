/*
 * Respond reason for a response that cannot be changed, giving the ImmutableResponse status,
 * localised short and long text, and the CannotChangeResponse user status for display.
 */
using Translations = ZendaLio.Portable.Localisation.Planner;


namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public sealed class ImmutableResponseCanRespondReason : BaseCanRespondReason
{
    public override CanRespondStatus CanRespondStatus => CanRespondStatus.ImmutableResponse;

    public override UserEventStatus ToUserEventStatus() => UserEventStatus.CannotChangeResponse;

    public override IReasonMessage GetMessage() => new ReasonMessage
    {
        Title = LocalisationStore.Get(Translations.CannotChangeResponse),
        Body = LocalisationStore.Get(Translations.CannotChangeResponseLong)
    };
}
