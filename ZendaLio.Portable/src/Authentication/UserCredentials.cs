/*
 * Pairs a username with a password; the constructor sets both, and either can be replaced later.
 */
namespace ZendaLio.Portable.Authentication
{
    public class UserCredentials
    {
        public UserCredentials(string username, string password)
        {
            Username = username;
            Password = password;
        }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
