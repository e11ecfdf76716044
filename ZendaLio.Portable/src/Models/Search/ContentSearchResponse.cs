/*
 * Holds a content search page as an immutable record and adapts it to the mutable IPage shape used
 * for paging.
 */
using System.Collections.Generic;
using ZendaLio.Portable.ViewModels;
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models.Search
{
    public record ContentSearchResponse
    {
        public int? NextSkip { get; init; }
        public int? PreviousSkip { get; init; }
        public int? TotalItemCount { get; init; }
        public SequenceEqualityList<ContentSearchResult> Items { get; init; } = new SequenceEqualityList<ContentSearchResult>();
    }

    public class ContentSearchResponseItems : IPage<ContentSearchResult>
    {
        public string NextUrl { get; set; }
        public string PreviousUrl { get; set; }
        public int? NextSkip { get; set; }
        public int? PreviousSkip { get; set; }
        public int? TotalItemCount { get; set; }
        public IList<ContentSearchResult> Items { get; set; } = new List<ContentSearchResult>();

        /// <summary>
        /// Copies the response's members across, sharing the same Items list instance, while
        /// NextUrl and PreviousUrl stay null. A null response gives null Items rather than the
        /// empty default, and null counts and offsets.
        /// </summary>
        public static ContentSearchResponseItems FromContentSearchResponse(ContentSearchResponse response) => new ContentSearchResponseItems
        {
            Items = response?.Items,
            NextSkip = response?.NextSkip,
            PreviousSkip = response?.PreviousSkip,
            TotalItemCount = response?.TotalItemCount
        };
    }
}
