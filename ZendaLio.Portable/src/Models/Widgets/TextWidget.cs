/*
 * Widget whose content is a single Text string.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models.Widgets
{
    public class TextWidget : Widget
    {
        public string Text { get; set; }
    }
}
