/*
 * Defines the form element model for a team search field, which defaults its element type to org
 * team search and serializes its nullable selection under "value".
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Models.FormElements.Common;
using System;

namespace ZendaLio.Portable.Models
{
    public class OrgTeamSearchModel : BaseItemSearchModel<TeamProfile>, IFormElementModel
    {
        public override FormElementType Type { get; set; } = FormElementType.OrgTeamSearch;

        [JsonProperty("value")]
        public int? Value { get; set; }
    }
}
