/*
 * Respond reason for an unrecognised status, mapping to Unknown and showing the general Unknown
 * title with the unexpected-error body from the General translations.
 */
using Translations = ZendaLio.Portable.Localisation.General;

namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public sealed class UnknownCanRespondReason : BaseCanRespondReason
{
    public override CanRespondStatus CanRespondStatus => CanRespondStatus.Unknown;

    public override UserEventStatus ToUserEventStatus() => UserEventStatus.Unknown;

    public override IReasonMessage GetMessage() => new ReasonMessage
    {
        Title = LocalisationStore.Get(Translations.Unknown),
        Body = LocalisationStore.Get(Translations.UnexpectedError)
    };
}
