/*
 * Content item holding an audio file and description; Newtonsoft's JsonObject attribute titles it
 * Audio.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models;

[JsonObject(Title = "Audio")]
public class AudioContent : Content
{
    public AudioContent()
    {
    }

    public AudioFile AudioFile { get; set; }
    public string Description { get; set; }
}
