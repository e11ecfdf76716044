/*
 * Checkbox form element whose checked state serializes under the JSON name value; its type
 * defaults to Checkbox.
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models;

public class CheckboxModel : IFormElementModel
{
    [JsonProperty(PropertyName = "value")]
    public bool Checked
    {
        get;
        set;
    }

    public int Id { get; set; }
    public FormElementType Type { get; set; } = FormElementType.Checkbox;
}
