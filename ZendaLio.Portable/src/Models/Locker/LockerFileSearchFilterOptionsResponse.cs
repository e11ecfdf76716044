namespace ZendaLio.Portable.Models.Locker
{
    /// <summary>
    /// A POCO class which represents a response from requesting the locker file filter options.
    /// </summary>
    public class LockerFileSearchFilterOptionsResponse
    {
        /// <summary>
        /// Gets or sets the date filter option value.
        /// </summary>
        /// <value>
        /// The date filter option value.
        /// </value>
        public IEnumerable<LockerDateFilterOptionValue> DateFilter { get; set; }
    }
}
