/*
 * Declares one page of items, with next and previous links given as URLs or skip offsets, and an
 * optional total count.
 */
using System.Collections.Generic;

namespace ZendaLio.Portable.ViewModels
{
    public interface IPage<TItem>
    {
        string NextUrl { get; set; }
        string PreviousUrl { get; set; }
        int? NextSkip { get; set; }
        int? PreviousSkip { get; set; }
        int? TotalItemCount { get; set; }
        IList<TItem> Items { get; set; }
    }
}
