/*
 * Widget whose content is a single HTML string.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models.Widgets
{
    public class HtmlWidget : Widget
    {
        public string Html { get; set; }
    }
}
