/*
 * Kinds of media a search hit can carry; Unknown is the default.
 */
namespace ZendaLio.Portable.Models.Search
{
    public enum MediaKind
    {
        Unknown,
        Image,
        File,
        Video,
        Audio,
        Web
    }
}
