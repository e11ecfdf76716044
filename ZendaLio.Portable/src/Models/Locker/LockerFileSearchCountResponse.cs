namespace ZendaLio.Portable.Models.Locker
{
    /// <summary>
    /// A POCO class which represents a response from requesting the count of locker files.
    /// </summary>
    public class LockerFileSearchCountResponse
    {
        /// <summary>
        /// Gets or sets the total locker file count for a given search / filter.
        /// </summary>
        /// <value>
        /// The total locker file count.
        /// </value>
        public int TotalFileCount { get; set; }
    }
}
