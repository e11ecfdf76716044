/*
 * Models one page of comments for a content item, with next and previous page URLs. It implements
 * IEquatable with value equality over the id, the comments sequence and both URLs, and hashes the
 * same four members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Portable.Models
{
    public class SocialComments : IEquatable<SocialComments>
    {
        /// <summary>
        /// Starts as an empty array so a freshly built page has no comments rather than a null
        /// list.
        /// </summary>
        public SocialComment[] Comments { get; set; } = new SocialComment[0];
        public int ContentID { get; set; }
        public string NextUrl { get; set; }
        public string PreviousUrl { get; set; }

        /// <summary>
        /// Passes a null or a different type on as null, which the typed overload rejects through
        /// its null check.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as SocialComments);

        /// <summary>
        /// The null check uses reference inequality, since the class defines no == or != operator.
        /// </summary>
        public bool Equals(SocialComments other) =>
            other != null &&
            ContentID == other.ContentID &&
            Comments.SequenceEqualOrBothNull(other.Comments) &&
            NextUrl == other.NextUrl &&
            PreviousUrl == other.PreviousUrl;

        public override int GetHashCode()
        {
            int hashCode = 1137781176;
            hashCode = hashCode * -1521134295 + ContentID.GetHashCode();
            hashCode = hashCode * -1521134295 + Comments.SequenceHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(NextUrl);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PreviousUrl);
            return hashCode;
        }
    }
}
