/*
 * Appends the selected search rule, lowercased, as the next indexed rules query parameter.
 */
using Flurl;
using System.Text.RegularExpressions;

namespace ZendaLio.Portable.Models.Search
{
    public class RulesFilterOptionValue : IFilterOptionValue
    {
        public SearchRule Rule { get; set; }

        public Url ApplyToUrl(Url url)
        {
            const string filter = "rules";
            // Each occurrence of rules already in the URL raises the index; with none present, the
            // key is rules[0].
            var parameterCount = Regex.Matches(url, filter).Count;
            return url.SetQueryParam($"{filter}[{parameterCount}]", this.Rule.ToString().ToLower() ?? string.Empty);
        }
    }
}
