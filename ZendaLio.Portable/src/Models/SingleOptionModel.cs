/*
 * A sealed form element record for a single choice field. Its value equality covers Id, Type and
 * the nullable Value, which is serialized as "value".
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Models.FormElements.Common;
using System;

namespace ZendaLio.Portable.Models
{
    public sealed record SingleOptionModel : IFormElementModel
    {
        public int Id { get; set; }

        public FormElementType Type { get; set; } = FormElementType.SingleOption;

        [JsonProperty("value")]
        public int? Value { get; set; }
    }
}
