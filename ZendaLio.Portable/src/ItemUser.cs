/*
 * Pairs an item id with the profile of a user.
 */
namespace ZendaLio.Portable
{
    public class ItemUser
    {
        public int ItemId { get; set; }
        public ZendaLio.Portable.Models.UserProfile User { get; set; }

    }
}
