using Newtonsoft.Json;
using ZendaLio.Portable.Serialization;

namespace ZendaLio.Portable.Models.Search.Matching
{
    /// <summary>
    /// Represents a match found in a search result.
    /// </summary>
    [JsonConverter(typeof(MatchResourceCreationConverter))]
    public abstract record Match
    {
        /// <summary>
        /// Each subclass returns one constant here; UnknownMatch returns MatchType.Unknown.
        /// </summary>
        public abstract MatchType MatchType { get; }
    }
}
