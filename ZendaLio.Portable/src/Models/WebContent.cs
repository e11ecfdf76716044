/*
 * Web content item with JSON title Web, holding a URL and an optional external-browser flag.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    [JsonObject(Title = "Web")]
    public class WebContent : Content
    {
        public string WebUrl { get; set; }
        public bool? UseExternalBrowser { get; set; }
    }
}
