using System.Collections.Generic;
using System.Linq;

namespace ZendaLio.Portable.Extensions
{
    public static class GenericExtensions
    {
        /// <summary>
        /// True only for text that reads "true" in any case; null and anything else give false.
        /// </summary>
        public static bool AsBool(this string value)
        {
            return bool.TryParse(value, out var result) && result;
        }

        /// <summary>
        /// True when both are null, or neither is and they hold equal items in the same order.
        /// </summary>
        public static bool SequenceEqualOrBothNull<T>(this IEnumerable<T> items, IEnumerable<T> others)
        {
            return items == null ? others == null : others != null && items.SequenceEqual(others);
        }

        /// <summary>
        /// A hash of the items in order, from each item's own hash, so that sequences that
        /// SequenceEqual calls equal hash alike; null gives 0.
        /// </summary>
        public static int SequenceHashCode<T>(this IEnumerable<T> items)
        {
            return items?.Aggregate(17, (hash, item) => hash * 31 + EqualityComparer<T>.Default.GetHashCode(item)) ?? 0;
        }
    }
}
