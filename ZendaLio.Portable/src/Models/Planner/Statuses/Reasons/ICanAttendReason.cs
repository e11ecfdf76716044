/*
 * Reason behind an attend decision: its status, a message and a UserEventStatus mapping; Json.NET
 * reads it through the named converter.
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Serialization;

namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons
{
    [JsonConverter(typeof(CanAttendReasonResourceCreationConverter))]
    public interface ICanAttendReason : IHasReasonMessage
    {
        public CanAttendStatus CanAttendStatus { get; }
        UserEventStatus ToUserEventStatus();
    }
}
