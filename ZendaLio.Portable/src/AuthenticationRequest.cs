/*
 * Plain data holder carrying an authentication URI and a redirect URI as strings.
 */
namespace ZendaLio.Portable
{
    public class AuthenticationRequest
    {
        public string AuthenticationUri { get; set; }
        public string RedirectUri { get; set; }
    }
}
