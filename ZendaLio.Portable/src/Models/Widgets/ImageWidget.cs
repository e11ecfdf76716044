/*
 * Widget showing one image with a caption.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models.Widgets
{
    public class ImageWidget : Widget
    {
        public string Caption { get; set; }

        public Image Image { get; set; }
    }
}
