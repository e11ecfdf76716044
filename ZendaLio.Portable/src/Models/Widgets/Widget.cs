/*
 * Abstract base for widgets. JSON conversion goes through WidgetResourceCreationConverter, and the
 * KnownType attributes list seven concrete widget types.
 */
using ZendaLio.Portable.Serialization;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace ZendaLio.Portable.Models.Widgets
{
    [JsonObject(Title = "Widget")]
    [JsonConverter(typeof(WidgetResourceCreationConverter))]
    [KnownType(typeof(TextWidget))]
    [KnownType(typeof(ImageWidget))]
    [KnownType(typeof(VideoWidget))]
    [KnownType(typeof(AudioWidget))]
    [KnownType(typeof(FileWidget))]
    [KnownType(typeof(HtmlWidget))]
    [KnownType(typeof(LinkWidget))]
    public abstract class Widget
    {
        /// <summary>
        /// Order -2 places Type ahead of properties left at Json.NET's default order.
        /// </summary>
        [JsonProperty("Type", Order = -2)]
        public WidgetType WidgetType { get; set; }
    }
}
