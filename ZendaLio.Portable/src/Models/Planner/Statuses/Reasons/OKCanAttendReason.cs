/*
 * Attend reason with no blocking issue: status OK, user status AwaitingStatus, and GetMessage
 * returns null, so callers must handle a missing message.
 */
namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public class OKCanAttendReason : BaseCanAttendReason
{
    public override CanAttendStatus CanAttendStatus => CanAttendStatus.OK;

    public override UserEventStatus ToUserEventStatus() => UserEventStatus.AwaitingStatus;

    public override IReasonMessage GetMessage() => null;
}
