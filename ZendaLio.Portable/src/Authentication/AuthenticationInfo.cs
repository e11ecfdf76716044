/*
 * Holds a user id together with a token string, both freely settable.
 */
namespace ZendaLio.Portable.Authentication
{
    public class AuthenticationInfo
    {
        public int UserId { get; set; }
        public string Token { get; set; }
    }
}
