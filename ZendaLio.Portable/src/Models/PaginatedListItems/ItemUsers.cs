namespace ZendaLio.Portable.Models.PaginatedListItems
{
    using ZendaLio.Portable.ViewModels;

    /// <summary>
    /// A class that represents a list of user items.
    /// </summary>
    public class ItemUsers : IPage<ItemUser>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemUsers"/> class.
        /// </summary>
        public ItemUsers() => Items = new List<ItemUser>();

        /// <summary>
        /// Gets or sets the item identifier.
        /// </summary>
        /// <value>
        /// The item identifier.
        /// </value>
        public int ItemId { get; set; }

        /// <inheritdoc />
        public IList<ItemUser> Items { get; set; }

        /// <inheritdoc />
        public string? NextUrl { get; set; }

        /// <inheritdoc />
        public string? PreviousUrl { get; set; }

        /// <inheritdoc />
        public int? NextSkip { get; set; }

        /// <inheritdoc />
        public int? PreviousSkip { get; set; }

        /// <inheritdoc />
        public int? TotalItemCount { get; set; }

        /// <summary>
        /// Creates a new instance of <see cref="ItemUsers"/> from a <see cref="ContentLikes"/>.
        /// </summary>
        /// <param name="contentLikes">The activity content like details.</param>
        /// <returns>A new instance of <see cref="ItemUsers"/>.</returns>
        public static ItemUsers FromContentLikes(ContentLikes? contentLikes) =>
            new ItemUsers
            {
                ItemId = contentLikes?.ContentId ?? 0,
                Items = contentLikes?.Likes?
                    .Select(
                        l => new ItemUser
                        {
                            ItemId = l.ContentId,
                            Item = l.Author,
                        }).ToList(),
                NextUrl = contentLikes?.NextUrl,
                PreviousUrl = contentLikes?.PreviousUrl,
            };

        /// <summary>
        /// Creates a new instance of <see cref="ItemUsers"/> from a <see cref="CommentLikes"/>.
        /// </summary>
        /// <remarks>
        /// This is exactly the same as <see cref="FromContentLikes"/>. Unfortuanlty, we're pertaining to the fact that LINQ needs its own method as it cannot set a shared property.
        /// </remarks>
        /// <param name="commentLikes">The comment like details.</param>
        /// <returns>A new instance of <see cref="ItemUsers"/>.</returns>
        public static ItemUsers FromCommentLikes(CommentLikes? commentLikes) =>
            new ItemUsers
            {
                ItemId = commentLikes?.CommentId ?? 0,
                Items = commentLikes?.Likes?
                    .Select(
                        l => new ItemUser
                        {
                            ItemId = l.CommentId,
                            Item = l.Author,
                        }).ToList(),
                NextUrl = commentLikes?.NextUrl,
                PreviousUrl = commentLikes?.PreviousUrl,
            };

        /// <summary>
        /// Creates a new instance of <see cref="ItemUsers"/> from a <see cref="BaseSearchResponseItems{UserProfile}"/>.
        /// </summary>
        /// <param name="userSearchResponse">The user search response.</param>
        /// <returns>A new instance of <see cref="ItemUsers"/>.</returns>
        public static ItemUsers FromUserSearchResponseItems(UserSearchResponseItems userSearchResponse) =>
            new ItemUsers
            {
                Items =
                    userSearchResponse.Items
                        .Select(
                            l => new ItemUser
                            {
                                Item = l,
                            }).ToList(),
                NextUrl = userSearchResponse.NextUrl,
                PreviousUrl = userSearchResponse.PreviousUrl,
            };
    }
}
