/*
 * Describes content to open: its URL, social comment, content type, a language tag override and a
 * search-hiding flag.
 */
#nullable disable
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record ContentNavParams : INavParams
{
    public SocialComment SocialComment { get; init; }
    public string ContentUrl { get; init; }
    /// <summary>
    /// Unlike the first two properties, these three can change after construction.
    /// </summary>
    public string IetfLanguageTagOverride { get; set; }
    public bool HideSearch { get; set; }
    public ContentType ItemContentType { get; set; }
}
