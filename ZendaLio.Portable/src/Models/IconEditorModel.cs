/*
 * A text answer for a form element, sent as "value" with its element id; Type has no default and
 * must be set.
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models
{
    public class IconEditorModel : IFormElementModel
    {
        [JsonProperty(PropertyName = "value")]
        public string Text { get; set; }
        public int Id { get; set; }
        public FormElementType Type { get; set; }
    }
}
