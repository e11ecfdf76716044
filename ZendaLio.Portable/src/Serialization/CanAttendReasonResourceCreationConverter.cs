/*
 * Chooses the concrete ICanAttendReason type for a JSON object from its CanAttendStatus value, and
 * falls back to UnknownCanAttendReason whenever that status is missing or unrecognised.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.Models.Planner.Statuses.Reasons;

namespace ZendaLio.Portable.Serialization
{
    //Convert CanAttendReason abstract implementation 
    public sealed class CanAttendReasonResourceCreationConverter : TypedCreationConverter<ICanAttendReason>
    {
        public override ICanAttendReason Create(Type objectType, JObject jObject)
        {
            // The property name and the enum text are both matched case-insensitively, so
            // "canattendstatus": "eventclosed" still yields EventClosed; a missing property gives
            // null, and the parse fails.
            if (Enum.TryParse(jObject.GetValue(nameof(ICanAttendReason.CanAttendStatus), StringComparison.OrdinalIgnoreCase)?.Value<string>(), true, out CanAttendStatus canAttendStatus))
            {
                
                // The discard arm catches parsed values that have no case here, such as a numeric
                // string that names no defined member.
                return canAttendStatus switch
                {
                    CanAttendStatus.OK => new OKCanAttendReason(),
                    CanAttendStatus.MaxCapacityTime => new MaxCapacityTimeCanAttendReason(),
                    CanAttendStatus.MaxCapacitySpaces => new MaxCapacitySpacesCanAttendReason(),
                    CanAttendStatus.EventCancelled => new EventCancelledCanAttendReason(),
                    CanAttendStatus.EventClosed => new EventClosedCanAttendReason(),
                    CanAttendStatus.Unknown => new UnknownCanAttendReason(),
                    _ => new UnknownCanAttendReason()
                };
            }

            return new UnknownCanAttendReason();
        }
    }

}
