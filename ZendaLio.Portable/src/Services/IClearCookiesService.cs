/*
 * Clears stored cookies.
 */
namespace ZendaLio.Portable.Services
{
    public interface IClearCookiesService
    {
        void ClearCookies();
    }
}
