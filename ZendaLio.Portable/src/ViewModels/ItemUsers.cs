/*
 * Builds a pageable list of item-user pairs from three kinds of source page: likes on content,
 * likes on comments, and user search results. Each factory copies the source's paging links and
 * wraps each source entry in an ItemUser. None of the three factories sets the skip values or the
 * total count.
 */
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.ViewModels;

namespace ZendaLio.Portable.ViewModels
{
    public class ItemUsers : IPage<ItemUser>
    {
        public ItemUsers()
        {
            // Starts as an empty list, but the factories below replace it, and they set it to null
            // when the source or its Likes is null.
            Items = new List<ItemUser>();
        }

        public int ItemId { get; set; }
        public IList<ItemUser> Items { get; set; }
        public string NextUrl { get; set; }
        public string PreviousUrl { get; set; }

        public int? NextSkip { get; set; }
        public int? PreviousSkip { get; set; }
        public int? TotalItemCount { get; set; }

        public static ItemUsers FromContentLikes(ContentLikes contentLikes)
        {
            // A null source gives ItemId 0, null Items and null links instead of throwing.
            return new ItemUsers
            {
                ItemId = contentLikes == null ? 0 : contentLikes.ContentId,
                Items = contentLikes?.Likes?.Select(l => new ItemUser
                {
                    ItemId = l.ContentId,
                    User = l.Author
                })?.ToList(),
                NextUrl = contentLikes?.NextUrl,
                PreviousUrl = contentLikes?.PreviousUrl
            };
        }

        /// <summary>
        /// Works the same way as FromContentLikes, but uses the comment id in place of the content
        /// id.
        /// </summary>
        public static ItemUsers FromCommentLikes(CommentLikes commentLikes)
        {
            return new ItemUsers
            {
                ItemId = commentLikes == null ? 0 : commentLikes.CommentId,
                Items = commentLikes?.Likes?.Select(l => new ItemUser
                {
                    ItemId = l.CommentId,
                    User = l.Author
                })?.ToList(),
                NextUrl = commentLikes?.NextUrl,
                PreviousUrl = commentLikes?.PreviousUrl
            };
        }

        /// <summary>
        /// Unlike the likes factories, this one reads its argument and its Items without null
        /// checks. It leaves ItemId at 0 and sets only User on each entry.
        /// </summary>
        public static ItemUsers FromUserSearchResponseItems(UserSearchResponseItems userSearchResponse)
        {
            return new ItemUsers
            {
                Items = userSearchResponse.Items.Select(l => new ItemUser
                {
                    User = l
                }).ToList(),
                NextUrl = userSearchResponse.NextUrl,
                PreviousUrl = userSearchResponse.PreviousUrl
            };
        }
    }
}
