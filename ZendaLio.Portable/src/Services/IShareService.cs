/*
 * Shows a share sheet for a URL; title and text default to null.
 */
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public interface IShareService
    {
        Task ShowShareSheet(string url, string title = null, string text = null);
    }
}
