/*
 * Platform subclasses open a string path in a browser; the Uri overload converts its argument to a
 * string and forwards it there.
 */
using System;
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public abstract class WebBrowserService : IWebBrowserService
    {
        public abstract Task<bool> OpenWebBrowser(string path, bool displayAsModal = false);

        public Task<bool> OpenWebBrowser(Uri uri, bool displayAsModal = false)
        {
            return OpenWebBrowser(uri.ToString(), displayAsModal);
        }
    }
}
