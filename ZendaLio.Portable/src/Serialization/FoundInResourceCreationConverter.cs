/*
 * Maps the FoundInType field to a concrete FoundIn class for the base converter to populate.
 */
using System;
using Newtonsoft.Json.Linq;
using ZendaLio.Portable.Models.Search.FoundInLocation;

namespace ZendaLio.Portable.Serialization
{
    public class FoundInResourceCreationConverter : TypedCreationConverter<FoundIn>
    {
        public override FoundIn Create(Type objectType, JObject jObject)
        {
            // The parse result is ignored. On failure the out value is default(FoundInType), value
            // 0, and the switch handles it like any other value. Anything unmatched becomes
            // UnknownFoundIn.
            Enum.TryParse(jObject.GetValue("FoundInType", StringComparison.OrdinalIgnoreCase)?.Value<string>(), true, out FoundInType type);
            switch (type)
            {
                case FoundInType.Single:
                    return new SingleFoundIn();
                case FoundInType.Multiple:
                    return new MultipleFoundIn();
                case FoundInType.Unknown:
                default:
                    return new UnknownFoundIn();
            }
        }
    }
}
