/*
 * Holds whether the user liked an item and the total likes, settable only inside this assembly.
 */
namespace ZendaLio.Portable.Models
{
    public class SocialLikes
    {
        public SocialLikes()
        {
            UserLiked = false;
            Total = 0;
        }

        public bool UserLiked { get; internal set; }
        public int Total { get; internal set; }
    }
}
