/*
 * Awaitable debounce step that the given token can cancel.
 */
using System.Threading;
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public interface IDebouncer
    {
        Task Debounce(CancellationToken cancellationToken);
    }
}
