/*
 * Declares opening a path, given as a string or a Uri, in a browser, optionally as a modal.
 */
using System;
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public interface IWebBrowserService
    {
        Task<bool> OpenWebBrowser(string path, bool displayAsModal = false);
        
        Task<bool> OpenWebBrowser(Uri path, bool displayAsModal = false);
    }
}
