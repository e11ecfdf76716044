namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// The kind of a content item; the server sends it as the item's "type".
    /// </summary>
    public enum ContentType
    {
        Page,
        List,
        Image,
        Video,
        Audio,
        File,
        Web,
        Rss,
        Contact,
        Form,
        Error,
        Document,
        Menu,
        DownloadableFile,
        ThriveArticle
    }
}
