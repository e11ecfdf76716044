/*
 * Waits a fixed 400 ms; cancelling the token ends the returned task early as cancelled.
 */
using System.Reactive.Concurrency;
using System.Threading;
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public class Debouncer : IDebouncer
    {
        public Task Debounce(CancellationToken cancellationToken)
        {
            return Task.Delay(400, cancellationToken);
        }
    }
}
