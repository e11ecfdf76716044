/*
 * Base record for found-in locations whose subtypes each report a fixed FoundInType kind.
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Serialization;

namespace ZendaLio.Portable.Models.Search.FoundInLocation
{
    [JsonConverter(typeof(FoundInResourceCreationConverter))]
    public abstract record FoundIn
    {
        public abstract FoundInType FoundInType { get; }
    }
}
