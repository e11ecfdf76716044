/*
 * Selects a concrete Widget subclass from the "type" field, ignoring case. The base converter then
 * populates it from the same JSON.
 */
using System;
using Newtonsoft.Json.Linq;
using ZendaLio.Portable.Models.Widgets;

namespace ZendaLio.Portable.Serialization
{
    public class WidgetResourceCreationConverter : TypedCreationConverter<Widget>
    {
        public override Widget Create(Type objectType, JObject jObject)
        {
            // With ignoreCase set, Enum.TryParse accepts names in any case as well as numeric
            // strings, so "html" and "HTML" both give HtmlWidget.
            if (Enum.TryParse(jObject.GetValue("type", StringComparison.OrdinalIgnoreCase).Value<string>(), true, out WidgetType type))
            {
                switch (type)
                {
                    case WidgetType.Text:
                        return new TextWidget();
                    case WidgetType.Image:
                        return new ImageWidget();
                    case WidgetType.Video:
                        return new VideoWidget();
                    case WidgetType.Audio:
                        return new AudioWidget();
                    case WidgetType.File:
                        return new FileWidget();
                    case WidgetType.Html:
                        return new HtmlWidget();
                    case WidgetType.Link:
                        return new LinkWidget();
                }
            }

            // Unmatched types throw NotImplementedException. Because the base converter calls
            // Create outside its try block, the whole deserialization fails.
            throw new NotImplementedException();
        }
    }
}
