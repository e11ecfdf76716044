/*
 * Models the social state of an item: whether the user liked or commented on it, its like, comment
 * and reply totals, and its comment list. Equality and hashing cover all six members, so two
 * snapshots of the same state compare equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Portable.Models
{
    public class Social
    {
        public bool? UserLiked { get; set; }
        public int? TotalLikes { get; set; }
        public int? TotalComments { get; set; }
        public int? TotalReplies { get; set; }
        public bool? UserCommented { get; set; }
        public List<SocialComment> Comments { get; set; }

        /// <summary>
        /// The nullable fields compare with lifted equality, so null equals only null. Comments
        /// goes through SequenceEqualOrBothNull instead of a reference comparison of the two lists.
        /// </summary>
        public override bool Equals(object obj) =>
            obj is Social social &&
                   UserLiked == social.UserLiked &&
                   TotalLikes == social.TotalLikes &&
                   TotalComments == social.TotalComments &&
                   TotalReplies == social.TotalReplies &&
                   UserCommented == social.UserCommented &&
                   Comments.SequenceEqualOrBothNull(social.Comments);

        /// <summary>
        /// Mixes each field into the running value by multiplying by the same factor and adding.
        /// Comments uses SequenceHashCode to pair with the sequence-based comparison in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = -1474257895;
            hashCode = hashCode * -1521134295 + EqualityComparer<bool?>.Default.GetHashCode(UserLiked);
            hashCode = hashCode * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(TotalLikes);
            hashCode = hashCode * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(TotalComments);
            hashCode = hashCode * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(TotalReplies);
            hashCode = hashCode * -1521134295 + EqualityComparer<bool?>.Default.GetHashCode(UserCommented);
            hashCode = hashCode * -1521134295 + Comments.SequenceHashCode();
            return hashCode;
        }
    }
}
