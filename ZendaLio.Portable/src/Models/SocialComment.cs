/*
 * Models one comment: its id, content id, body, author, dates, links, like and reply counts,
 * status and parent id. Body reads are capped at 5000 characters. Equals and GetHashCode cover the
 * same twelve members, leaving out AtMentionUsers and ParentId, so two comments differing only in
 * mentions or parent still compare and hash alike.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Portable.Models
{
    public class SocialComment
    {
        public const int BODY_MAX_LENGTH = 5000;
        string _body;

        public int? Id { get; set; }
        public string Url { get; set; }
        public int ContentId { get; set; }
        /// <summary>
        /// The setter stores the full value. The getter returns at most BODY_MAX_LENGTH characters:
        /// a 6000-character body reads back as its first 5000, a 30-character body reads back
        /// whole, and null stays null.
        /// </summary>
        public string Body
        {
            get => _body?.Substring(0, Math.Min(BODY_MAX_LENGTH, _body.Length));
            set
            {
                _body = value;
            }
        }
        public UserProfile Author { get; set; }
        public DateTimeOffset CreateDate { get; set; }
        public DateTimeOffset? ModifiedDate { get; set; }
        /// <summary>
        /// Starts as an empty collection so code can add mentions without first checking for null.
        /// </summary>
        public ObservableCollection<UserProfile> AtMentionUsers { get; set; } = new ObservableCollection<UserProfile>();
        public SocialCommentLink[] Links { get; set; }
        public bool? UserLiked { get; set; }
        public int? TotalLikes { get; set; }
        public int? TotalReplies { get; set; }
        public CommentStatuses Status { get; set; }
        public int? ParentId { get; set; }


        /// <summary>
        /// Compares Body through its getter, so two bodies that match in their first 5000
        /// characters count as equal even if they differ after that. Links is compared with
        /// SequenceEqualOrBothNull.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is SocialComment comment &&
                    CreateDate.Equals(comment.CreateDate) &&
                    ModifiedDate == comment.ModifiedDate &&
                    Id == comment.Id &&
                    ContentId == comment.ContentId &&
                    Url == comment.Url &&
                    Body == comment.Body &&
                    EqualityComparer<UserProfile>.Default.Equals(Author, comment.Author) &&
                    Links.SequenceEqualOrBothNull(comment.Links) &&
                    UserLiked == comment.UserLiked &&
                    TotalLikes == comment.TotalLikes &&
                    TotalReplies == comment.TotalReplies &&
                    Status == comment.Status;
        }

        /// <summary>
        /// Hashes the same members Equals compares, in the same order. Body is read through the
        /// capped getter, so hashes stay consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = -1609674887;
            hashCode = hashCode * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(CreateDate);
            hashCode = hashCode * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(ModifiedDate);
            hashCode = hashCode * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(Id);
            hashCode = hashCode * -1521134295 + ContentId.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Url);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Body);
            hashCode = hashCode * -1521134295 + EqualityComparer<UserProfile>.Default.GetHashCode(Author);
            hashCode = hashCode * -1521134295 + Links.SequenceHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<bool?>.Default.GetHashCode(UserLiked);
            hashCode = hashCode * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(TotalLikes);
            hashCode = hashCode * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(TotalReplies);
            hashCode = hashCode * -1521134295 + Status.GetHashCode();
            return hashCode;
        }
    }
}
