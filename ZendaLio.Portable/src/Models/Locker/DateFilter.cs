/*
 * Holds a year and its months, and writes them onto a request URL as indexed dateFilter query
 * parameters.
 */
using System.Collections.Generic;
using System.Linq;
using Flurl;

namespace ZendaLio.Portable.Models.Locker
{
    public class DateFilter
    {
        public int Year { get; set; }
        public IEnumerable<int> Months { get; set; }

        public Url SetDateFilterQueryParam(Url requestUrl, int index)
        {
            // For index 1 with months 3 and 4, this passes a year string and then
            // dateFilter[1].months=3 and dateFilter[1].months=4 to SetQueryParams. An empty Months
            // returns null and adds nothing.
            if (Months.Count() > 0)
            {
                requestUrl.SetQueryParams($"dateFilter[{index}].year={Year}");

                foreach (var month in this.Months)
                {
                    requestUrl.SetQueryParams($"dateFilter[{index}].months={month}");
                }

                return requestUrl;
            }

            return null;
        }
    }
}
