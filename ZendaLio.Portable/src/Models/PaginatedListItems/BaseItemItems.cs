namespace ZendaLio.Portable.Models.PaginatedListItems
{
    using ZendaLio.Portable.ViewModels;

    /// <summary>
    /// A base class of paginated items.
    /// </summary>
    /// <typeparam name="TItemItem">The type of item.</typeparam>
    /// <typeparam name="TItemProfile">The type profile.</typeparam>
    public class BaseItemItems<TItemItem, TItemProfile> : IPage<TItemItem>
    {
        /// <inheritdoc/>
        public string? NextUrl { get; set; }

        /// <inheritdoc/>
        public string? PreviousUrl { get; set; }

        /// <inheritdoc/>
        public int? NextSkip { get; set; }

        /// <inheritdoc/>
        public int? PreviousSkip { get; set; }

        /// <inheritdoc/>
        public int? TotalItemCount { get; set; }

        /// <inheritdoc/>
        public IList<TItemItem> Items { get; set; }

        /// <summary>
        /// Gets or sets the item identifier.
        /// </summary>
        /// <value>
        /// The item identifier.
        /// </value>
        public int ItemId { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseItemItems{TItemItem, TItemProfile}"/> class.
        /// </summary>
        protected BaseItemItems() => Items = new List<TItemItem>();
    }
}
