namespace ZendaLio.Portable.Models.PaginatedListItems
{
    /// <summary>
    /// A class that represents a single object that contains a base item profile and a list of item meta data.
    /// </summary>
    /// <typeparam name="TItemProfile">The type of item profile.</typeparam>
    public class BaseItemItem<TItemProfile>
    {
        /// <summary>
        /// Gets or sets the item identifier.
        /// </summary>
        /// <value>
        /// The item identifier.
        /// </value>
        public int ItemId { get; set; }

        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        /// <value>
        /// The item.
        /// </value>
        public TItemProfile? Item { get; set; }
    }
}
