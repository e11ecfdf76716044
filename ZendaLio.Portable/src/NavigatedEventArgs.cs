using System;

namespace ZendaLio.Portable
{
    /// <summary>
    /// Holds extra information for when a page was navigated to
    /// </summary>
    public class NavigatedEventArgs : EventArgs
    {
        /// <summary>
        /// True when the page was reached by going back.
        /// </summary>
        public bool Back { get; set; }
    }
}
