/*
 * Holds one page of visible planner events together with its paging data: links and skip offsets
 * for the next and previous pages, plus an optional total item count. Two pages are equal only
 * when every paging field matches and both Items lists exist and hold equal elements in the same
 * order. GetHashCode folds in the same six values that Equals compares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Extensions;

using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Portable.Models.Planner
{
    public sealed class EventsResponse : IPage<VisibleEventResource>, IEquatable<EventsResponse>
    {
        public string NextUrl { get; set; }
        public string PreviousUrl { get; set; }
        public int? NextSkip { get; set; }
        public int? PreviousSkip { get; set; }
        public int? TotalItemCount { get; set; }

        public IList<VisibleEventResource> Items { get; set; }

        /// <summary>
        /// The as cast turns null or any other type into null, which the switch below maps to
        /// false.
        /// </summary>
        public override bool Equals(object obj) => Equals(other: obj as EventsResponse);

        public bool Equals(EventsResponse? other) => other switch
        {
            not null => NextUrl == other.NextUrl &&
                        PreviousUrl == other.PreviousUrl &&
                        NextSkip == other.NextSkip &&
                        PreviousSkip == other.PreviousSkip &&
                        TotalItemCount == other.TotalItemCount &&
                        other.Items is not null &&
                        Items?.SequenceEqual(second: other.Items)
                        is true,
            _        => false,
        };

        public override int GetHashCode()
        {
            var hashCode = 706642596;
            // Each step multiplies the running hash by a constant and adds the next field's hash,
            // so the field order changes the result.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(NextUrl);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PreviousUrl);
            hashCode = hashCode * -1521134295 + NextSkip.GetHashCode();
            hashCode = hashCode * -1521134295 + PreviousSkip.GetHashCode();
            hashCode = hashCode * -1521134295 + TotalItemCount.GetHashCode();
            hashCode = hashCode * -1521134295 + Items.SequenceHashCode();
            return hashCode;
        }
    }
}
