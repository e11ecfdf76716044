/*
 * One page of search results: links and skip counts for the neighbouring pages, an optional total
 * count and the items.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Portable.ViewModels
{
    public abstract class BaseSearchResponseItems<TProfile> : BaseViewModel, IPage<TProfile>
    {
        public string NextUrl { get; set; }

        public string PreviousUrl { get; set; }

        public int? NextSkip { get; set; }

        public int? PreviousSkip { get; set; }

        public int? TotalItemCount { get; set; }

        public IList<TProfile> Items { get; set; }
    }
}
