/*
 * A search filter that adds a since query parameter for a chosen date.
 */
using System;
using Flurl;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Portable.Models.Search
{
    public class DateFilterOptionValue : IFilterOptionValue
    {
        public DateTimeOffset? Date { get; set; }

        public Url ApplyToUrl(Url url) 
        {
            // With no date the URL comes back untouched; otherwise false tells Flurl the value is
            // not yet encoded.
            if (!Date.HasValue)
            {
                return url;
            }

            return url.SetQueryParam(
                @"since", 
                Date.Value.ToIso8601(),
                false,
                NullValueHandling.Remove
            );
        }
    }
}
