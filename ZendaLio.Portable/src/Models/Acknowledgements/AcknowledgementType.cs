/*
 * Kinds of acknowledged post, with Unset as the zero default.
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Serialization;

namespace ZendaLio.Portable.Models.Acknowledgements
{
    /// <summary>
    /// Json.NET reads and writes this enum through the converter named here instead of its built-in
    /// enum handling.
    /// </summary>
    [JsonConverter(typeof(DefaultUnknownEnumConverter))]
    public enum AcknowledgementType
    {
        Unset,
        EventPost,
        CompliancePost,
        CompetitionPost
    }
}
