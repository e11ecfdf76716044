/*
 * A single-line text answer sent as "value" with its element id, typed as TextEntry by default.
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models
{
    public class IconEntryModel : IFormElementModel
    {
        [JsonProperty(PropertyName = "value")]
        public string Text { get; set; }
        public int Id { get; set; }
        public FormElementType Type { get; set; } = FormElementType.TextEntry;
    }
}
