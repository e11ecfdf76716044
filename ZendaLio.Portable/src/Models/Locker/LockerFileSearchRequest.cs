namespace ZendaLio.Portable.Models.Locker
{
    using ZendaLio.Portable.Models.Search;

    /// <summary>
    /// A POCO class which represents a request to search the locker based on a set of criteria.
    /// </summary>
    public class LockerFileSearchRequest
    {
        /// <summary>
        /// Gets or sets the search term.
        /// </summary>
        /// <value>
        /// The search term.
        /// </value>
        public string SearchTerm { get; set; }

        /// <summary>
        /// Gets or sets the filter option values.
        /// </summary>
        /// <value>
        /// The filter option values.
        /// </value>
        public IEnumerable<IFilterOptionValue> FilterOptionValues { get; set; }

        /// <summary>
        /// Gets or sets the number of records per page.
        /// </summary>
        /// <value>
        /// The number of records per page.
        /// </value>
        public int? Top { get; set; }

        /// <summary>
        /// Gets or sets the number of records to skip.
        /// </summary>
        /// <value>
        /// The number of records to skip.
        /// </value>
        public int? Skip { get; set; }
    }
}
