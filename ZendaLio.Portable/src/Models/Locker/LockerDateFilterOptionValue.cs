namespace ZendaLio.Portable.Models.Locker
{
    using System.Text.RegularExpressions;
    using Flurl;
    using ZendaLio.Portable.Models.Search;

    /// <summary>
    /// A POCO class which represents a date filter option value to use when searching the locker.
    /// </summary>
    /// <returns>An url to represent the API query parameters to use when searching the locker.</returns>
    public class LockerDateFilterOptionValue : IFilterOptionValue
    {
        /// <summary>
        /// Gets or sets the year to be used as filter.
        /// </summary>
        /// <value>
        /// The year to be filtered on.
        /// </value>
        public int Year { get; set; }

        /// <summary>
        /// Gets or sets the months of the year to be used as filter.
        /// </summary>
        /// <value>
        /// The months of the specified <see cref="Year"/> to filter on.
        /// </value>
        public IEnumerable<int> Months { get; set; }

        /// <inheritdoc/>
        public Url ApplyToUrl(Url url)
        {
            // A year with no months adds nothing to the query.
            if (Months.Count() > 0)
            {
                // Counting the existing year parameters gives this filter the next free index, so
                // several date filters can share one URL; with dateFilter[0].year and
                // dateFilter[1].year present, this one becomes index 2.
                var dateFilterQueryParameterLength = Regex.Matches(url, @"dateFilter\[\d*\]\.year").Count;

                url.SetQueryParam($"dateFilter[{dateFilterQueryParameterLength}].year", Year);

                for (int i = 0; i < Months.Count(); i++)
                {
                    // Month indexes restart at 0 within each filter.
                    url.SetQueryParam($"dateFilter[{dateFilterQueryParameterLength}].months[{i}]", Months.ElementAt(i));
                }
            }

            return url;
        }
    }
}
