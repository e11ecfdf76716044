/*
 * Base for reasons that decide whether a user can attend; subclasses supply the status, message
 * and UserEventStatus.
 */
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public abstract class BaseCanAttendReason : ICanAttendReason, IHasReasonMessage
{
    public abstract CanAttendStatus CanAttendStatus { get; }

    /// <summary>
    /// Resolved from the container on each access rather than held in a field.
    /// </summary>
    protected ILocalisationStore LocalisationStore => Container.Instance.Retrieve<ILocalisationStore>();

    public abstract IReasonMessage GetMessage();
    public abstract UserEventStatus ToUserEventStatus();
}
