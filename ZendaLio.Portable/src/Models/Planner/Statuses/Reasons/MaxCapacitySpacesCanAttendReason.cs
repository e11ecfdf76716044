/*
 * Attend reason for an event with no spaces left, mapping to the Full user status with fixed
 * localised text; the context class beside it carries a space count.
 */
using Translations = ZendaLio.Portable.Localisation.Planner;

namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public class MaxCapacitySpacesCanAttendContext
{
    public int MaxCapacitySpaces { get; set; }
}

public sealed class MaxCapacitySpacesCanAttendReason : BaseCanAttendReason
{
    public override CanAttendStatus CanAttendStatus => CanAttendStatus.MaxCapacitySpaces;

    public override UserEventStatus ToUserEventStatus() => UserEventStatus.Full;

    public override IReasonMessage GetMessage() => new ReasonMessage
    {
        Title = LocalisationStore.Get(Translations.EventFull),
        Body = LocalisationStore.Get(Translations.EventFullSpacesLong)
    };
}
