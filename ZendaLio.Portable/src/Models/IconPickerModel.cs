/*
 * A dropdown answer. Only the nullable chosen value is sent, as "value".
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models
{
    public class IconPickerModel : IFormElementModel
    {
        public int Id { get; set; }
        [JsonProperty(PropertyName = "value")]
        public int? Value { get; set; }
        /// <summary>
        /// The selected Option object stays local and is not serialised; only Value goes out.
        /// </summary>
        [JsonIgnore]
        public Option Option { get; set; }
        public FormElementType Type { get; set; } = FormElementType.Dropdown;
    }
}
