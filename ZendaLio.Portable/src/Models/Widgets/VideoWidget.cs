/*
 * Video widget holding a caption, a featured image and the video.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models.Widgets
{
    public class VideoWidget : Widget
    {
        public string Caption { get; set; }

        public Image FeaturedImage { get; set; }

        public Video Video { get; set; }
    }
}
