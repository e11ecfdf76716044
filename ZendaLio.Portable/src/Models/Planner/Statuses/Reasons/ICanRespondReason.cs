/*
 * Reason behind a respond decision, with its status and message; Json.NET deserializes it through
 * the named converter.
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Serialization;

namespace ZendaLio.Portable.Models.Planner.Statuses.Reasons
{
    [JsonConverter(typeof(CanRespondReasonResourceCreationConverter))]
    public interface ICanRespondReason : IHasReasonMessage
    {
        public CanRespondStatus CanRespondStatus { get; }
    }
}
