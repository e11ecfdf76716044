/*
 * Models page content that holds a list of widgets, an optional acknowledgement and a response
 * message, and serializes with the JSON title "Page".
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using ZendaLio.Portable.Models.Acknowledgements;
using ZendaLio.Portable.Models.Widgets;

namespace ZendaLio.Portable.Models
{
    [JsonObject(Title = "Page")]
    public class PageContent : Content
    {
        /// <summary>
        /// Sets the content type here so every page built through this constructor reports itself
        /// as a page without the caller setting it.
        /// </summary>
        public PageContent()
        {
            ContentType = ContentType.Page;
        }

        public List<Widget> Items { get; set; }

        public AcknowledgementContent AcknowledgementContent { get; set; }

        public ResponseMessage ResponseMessage { get; set; }
    }
}
