/*
 * Content that shows one image with a description; the constructor tags its content type as Image.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    [JsonObject(Title = "Image")]
    public class ImageContent : Content
    {
        public ImageContent()
        {
            ContentType = ContentType.Image;
        }

        public Image Image { get; set; }
        public string Description { get; set; }
    }
}
