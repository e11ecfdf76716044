namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// Which date a list shows beside each item.
    /// </summary>
    public enum DisplayDateType
    {
        Published,
        Modified,
        ShowNone
    }
}
