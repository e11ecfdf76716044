/*
 * Video content item, serialized with the JSON title Video, holding the video and a description.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    [JsonObject(Title = nameof(Video))]
    public class VideoContent : Content
    {
        public Video Video { get; set; }
        public string Description { get; set; }
    }
}
