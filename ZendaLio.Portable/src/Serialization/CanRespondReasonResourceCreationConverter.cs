/*
 * Chooses which concrete reason object to build from the CanRespondStatus field of a JSON object.
 * The TypedCreationConverter base loads the JSON, calls Create, and then populates the returned
 * instance from the same JSON. Every path returns an object, so a missing or unrecognized status
 * becomes an UnknownCanRespondReason instead of an exception.
 */
using System;
using Newtonsoft.Json.Linq;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.Models.Planner.Statuses.Reasons;

namespace ZendaLio.Portable.Serialization
{
    public sealed class CanRespondReasonResourceCreationConverter : TypedCreationConverter<ICanRespondReason>
    {
        public override ICanRespondReason Create(Type objectType, JObject jObject)
        {
            // GetValue returns null when the field is absent, so the read yields null, which
            // does not parse and falls back to the unknown reason.
            if (Enum.TryParse(jObject.GetValue("CanRespondStatus", StringComparison.OrdinalIgnoreCase)?.Value<string>(), true, out CanRespondStatus canRespondStatus))
            {
                switch (canRespondStatus)
                {
                    case CanRespondStatus.OK:
                        return new OKCanRespondReason();
                    case CanRespondStatus.ImmutableResponse:
                        return new ImmutableResponseCanRespondReason();
                    case CanRespondStatus.EventStarted:
                        return new EventStartedCanRespondReason();
                    case CanRespondStatus.EventFinished:
                        return new EventFinishedCanRespondReason();
                    case CanRespondStatus.Unknown:
                        return new UnknownCanRespondReason();
                    // Catches enum values that have no case of their own. Enum.TryParse also
                    // accepts numeric strings such as "42" even when no member has that value, so
                    // those land here too.
                    default:
                        return new UnknownCanRespondReason();
                }
            }
            return new UnknownCanRespondReason();
        }
    }
}
