namespace ZendaLio.Portable.Models.Widgets
{
    /// <summary>
    /// Implemented on widget content that can provide a url based navigation endpoint.
    /// </summary>
    internal interface INavigationWidget
    {
        /// <summary>
        /// Endpoint that navigation from this widget uses.
        /// </summary>
        string ContentUrl { get; set; }
    }
}
