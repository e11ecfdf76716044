/*
 * Audio widget holding a caption, a featured image and the audio file.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models.Widgets
{
    public class AudioWidget : Widget
    {
        public string Caption { get; set; }

        public Image FeaturedImage { get; set; }

        public AudioFile AudioFile { get; set; }
    }
}
