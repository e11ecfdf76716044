/*
 * Defines the form element model for a user search field, which defaults its element type to org
 * user search and serializes its nullable selection under "value".
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Models.FormElements.Common;
using System;

namespace ZendaLio.Portable.Models
{
    public class OrgUserSearchModel : BaseItemSearchModel<UserProfile>, IFormElementModel
    {
        public override FormElementType Type { get; set; } = FormElementType.OrgUserSearch;

        [JsonProperty("value")]
        public int? Value { get; set; }
    }
}
