/*
 * Extends FileNavParams with an audio file, a description and a featured image for navigation.
 */
#nullable disable
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record AudioNavParams : FileNavParams
{
    public AudioFile AudioFile { get; init; }

    public string Description { get; init; }

    public Image FeaturedImage { get; init; }
}
