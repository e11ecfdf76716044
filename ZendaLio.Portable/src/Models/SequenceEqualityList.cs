/*
 * Extends List<T> so two lists compare equal when they hold equal items in the same order, with a
 * hash built from the items in order. This lets a list be used as a value inside other equality
 * checks or as a dictionary key, as long as it is not changed while stored.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZendaLio.Portable.Models
{
    public class SequenceEqualityList<T> : List<T>
    {
        public SequenceEqualityList(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public SequenceEqualityList() : base() { }

        /// <summary>
        /// Only another SequenceEqualityList&lt;T&gt;, or a subclass, can match; a plain
        /// List&lt;T&gt; with the same items is not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            SequenceEqualityList<T> other = obj as SequenceEqualityList<T>;
            if (other == null)
                return false;

            // Checking count is not required but may yield faster return
            if (other.Count != Count)
                return false;

            // SequenceEqual compares items pairwise with the default equality comparer, so order
            // matters: [1,2] and [2,1] are unequal.
            return this.SequenceEqual(other);
        }

        /// <summary>
        /// Folds each item's hash in order. For example, items hashing to 1 and 2 give 19*31+1=590,
        /// then 590*31+2=18292. An empty list hashes to 19.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 19; // nice prime
            foreach (T value in this.ToList())
            {
                hashCode = hashCode * 31 + value.GetHashCode();
            }

            return hashCode; 
        }
    }
}
