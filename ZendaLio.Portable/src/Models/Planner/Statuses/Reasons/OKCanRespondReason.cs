/*
 * Respond reason with no blocking issue; it has no user-status mapping and its message is null.
 */
namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public class OKCanRespondReason : ICanRespondReason, IHasReasonMessage
{
    public CanRespondStatus CanRespondStatus => CanRespondStatus.OK;

    public IReasonMessage GetMessage() => null;
}
