/*
 * Appends the selected media kind, lowercased, as the next indexed mediaKindFilters query
 * parameter.
 */
using Flurl;
using System;
using System.Text.RegularExpressions;

namespace ZendaLio.Portable.Models.Search
{
    public record MediaKindFilterOptionValue : IFilterOptionValue
    {
        public MediaKind MediaKind { get; set; }

        public Url ApplyToUrl(Url url)
        {
            const string filter = "mediaKindFilters";
            // With mediaKindFilters[0] and [1] already in the URL, the count is 2, so the new key
            // is mediaKindFilters[2].
            var parameterCount = Regex.Matches(url, filter).Count;
            return url.SetQueryParam($"{filter}[{parameterCount}]", this.MediaKind.ToString().ToLower() ?? string.Empty);
        }
    }
}
