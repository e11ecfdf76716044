namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// Settings of one app (workspace); a record, so two with equal values are equal.
    /// </summary>
    public record AppSettings
    {
        public string TitleBarColor { get; set; }
    }
}
