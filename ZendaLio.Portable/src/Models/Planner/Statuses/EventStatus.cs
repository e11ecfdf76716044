using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Models.Planner.Statuses.Reasons;

namespace ZendaLio.Portable.Models.Planner.Statuses;

/// <summary>
/// Overall combined result of the status of an event when checking if a user is able to manage (attend/respond) it.
/// </summary>
public record EventStatus
{
    public bool CanAttend { get; init; }
    public bool CanRespond { get; init; }
    public List<ICanRespondReason> CanRespondReasons { get; init; } = new();
    public List<ICanAttendReason> CanAttendReasons { get; init; } = new();

    /// <summary>
    /// Takes the highest UserEventStatus by enum order among attend reasons only; a null or empty
    /// list yields the enum default.
    /// </summary>
    public UserEventStatus ToUserEventStatus() => CanAttendReasons?.Select(x => x.ToUserEventStatus()).OrderByDescending(x => x).FirstOrDefault() ?? default;
}
