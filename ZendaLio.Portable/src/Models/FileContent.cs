/*
 * File-kind content item carrying one File; GetModelType maps ContentType.File here.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    [JsonObject(Title = "File")]
    public class FileContent : Content
    {
        public File File { get; set; }
    }
}
