namespace ZendaLio.Portable.Models.Widgets
{
    /// <summary>
    /// The kind of a block on a page; the server sends it as the widget's "type".
    /// </summary>
    public enum WidgetType
    {
        Text,
        Image,
        Video,
        Audio,
        File,
        Html,
        Link
    }
}
