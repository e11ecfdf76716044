/*
 * Attend reason for an event whose available time is used up; it maps to Full and puts the
 * remaining time from its context, in hours, into the long message.
 */
using System;
using Translations = ZendaLio.Portable.Localisation.Planner;

namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons;

public class MaxCapacityTimeCanAttendContext
{
    public TimeSpan RemainingTimeAvailableIso8601 { get; set; }
}

public sealed class MaxCapacityTimeCanAttendReason : BaseCanAttendReason
{
    public override CanAttendStatus CanAttendStatus => CanAttendStatus.MaxCapacityTime;

    public MaxCapacityTimeCanAttendContext CanAttendContext { get; set; }

    public override UserEventStatus ToUserEventStatus() => UserEventStatus.Full;

    /// <summary>
    /// CanAttendContext must be set first or this throws; TotalHours is fractional and formatted in
    /// the current culture, e.g. 90 minutes gives 1.5.
    /// </summary>
    public override IReasonMessage GetMessage() => new ReasonMessage
    {
        Title = LocalisationStore.Get(Translations.EventFull),
        Body = LocalisationStore.Get(Translations.EventFullTimeLong, CanAttendContext.RemainingTimeAvailableIso8601.TotalHours.ToString())
    };
}
