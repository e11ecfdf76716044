/*
 * A search filter that adds one language tag as an indexed languageFilters query parameter.
 */
using System.Collections.Generic;
using Flurl;
using System.Text.RegularExpressions;

namespace ZendaLio.Portable.Models.Search
{
    public class LanguageFilterOptionValue : IFilterOptionValue
    {
        public string IetfLanguageTag { get; set; }

        public Url ApplyToUrl(Url url)
        {
            var prefix = @"languageFilters";
            // Counts occurrences of the prefix in the URL text to pick the next index: a URL
            // already holding languageFilters[0] yields index 1.
            var index = Regex.Matches(url, prefix).Count;

            return url.SetQueryParam(
                $"{prefix}[{index}]",
                IetfLanguageTag,
                false,
                NullValueHandling.Remove
            );
        }
    }
}
