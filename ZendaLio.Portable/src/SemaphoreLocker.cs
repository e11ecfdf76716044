/*
 * Runs async work for one caller at a time through a single-slot semaphore. The slot is released
 * in finally, so a worker that throws doesn't block later callers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZendaLio.Portable
{
    public class SemaphoreLocker
    {
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        public async Task LockAsync(Func<Task> worker)
        {
            // Not reentrant: a worker that calls LockAsync on the same instance waits on itself
            // forever.
            await _semaphore.WaitAsync();
            try
            {
                await worker();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<T> LockAsync<T>(Func<Task<T>> worker)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await worker();
            }
            finally
            {
                _semaphore.Release();
            }
        }
    }
}
