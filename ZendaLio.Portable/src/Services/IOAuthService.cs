/*
 * Runs an OAuth implicit grant between an authorize URL and a redirect URL, returning
 * AuthenticationInfo.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using ZendaLio.Portable.Authentication;

namespace ZendaLio.Portable.Services
{
    public interface IOAuthService
    {
        Task<AuthenticationInfo> ImplicitGrantLogin(Uri authorizeUrl, Uri redirectUrl);
    }
}
