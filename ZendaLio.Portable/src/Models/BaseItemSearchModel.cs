/*
 * A search result entry with an id, an overridable form element type and the found item;
 * Newtonsoft.Json leaves the item out of serialized output.
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models;

public class BaseItemSearchModel<TItemProfile> : ISearchItem<TItemProfile>
{
    public int Id { get; set; }
    public virtual FormElementType Type { get; set; }
    [JsonIgnore]
    public TItemProfile Item { get; set; }
}
