/*
 * Maps the MatchType field to a concrete Match subclass. It never throws on the type: anything
 * unmatched becomes UnknownMatch.
 */
using System;
using Newtonsoft.Json.Linq;
using ZendaLio.Portable.Models.Search.Matching;

namespace ZendaLio.Portable.Serialization
{
    public class MatchResourceCreationConverter : TypedCreationConverter<Match>
    {
        public override Match Create(Type objectType, JObject jObject)
        {
            // When parsing fails, type is left at value 0. It reaches UnknownMatch through the
            // default branch unless one of the listed cases has that value.
            Enum.TryParse(jObject.GetValue("MatchType", StringComparison.OrdinalIgnoreCase)?.Value<string>(), true, out MatchType type);
            switch (type)
            {
                case MatchType.Text:
                    return new TextMatch();
                case MatchType.Multiple:
                    return new MultipleMatch();
                case MatchType.Media:
                    return new MediaMatch();
                case MatchType.Title:
                    return new TitleMatch();
                case MatchType.Web:
                    return new WebMatch();
                case MatchType.Unknown:
                default:
                    return new UnknownMatch();
            }
        }
    }
}
