/*
 * Picks the concrete Content subclass from the JSON "type" field, matched by name without regard
 * to case. The base converter then fills the new instance's properties from the same JSON.
 */
using System;
using Newtonsoft.Json.Linq;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Serialization
{
    public class ContentResourceCreationConverter : TypedCreationConverter<Content>
    {
        public override Content Create(Type objectType, JObject jObject)
        {
            if (Enum.TryParse(jObject.GetValue("type", StringComparison.OrdinalIgnoreCase).Value<string>(), true, out ContentType type))
            {
                switch (type)
                {
                    case ContentType.Contact:
                        return new ContactContent();
                    case ContentType.File:
                        return new FileContent();
                    case ContentType.Image:
                        return new ImageContent();
                    case ContentType.List:
                        return new ListContent();
                    case ContentType.Page:
                        return new PageContent();
                    case ContentType.Rss:
                        return new RssContent();
                    case ContentType.Video:
                        return new VideoContent();
                    case ContentType.Audio:
                        return new AudioContent();
                    case ContentType.Web:
                        return new WebContent();
                    case ContentType.Form:
                        return new FormContent();
                }
            }
            // Reached when the text is neither a name nor a number of ContentType, or when it
            // parses to a value with no case above. The base converter calls Create outside its
            // try block, so this exception propagates out of ReadJson.
            throw new NotImplementedException();
        }
    }
}
