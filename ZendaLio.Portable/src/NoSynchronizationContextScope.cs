/*
 * Clears the current thread's synchronization context for a using block and restores the captured
 * one on dispose, so awaits inside the block don't resume on that context.
 */
using System;
using System.Threading;

namespace ZendaLio.Portable
{
    public static class NoSynchronizationContextScope
    {
        /// <summary>
        /// The context is captured before it is cleared, so disposing restores it, even when it was
        /// null. Dispose should run on the thread that called Enter.
        /// </summary>
        public static Disposable Enter()
        {
            var context = SynchronizationContext.Current;
            var result = new Disposable(context);
            SynchronizationContext.SetSynchronizationContext(null);

            return result;
        }

        public readonly struct Disposable : IDisposable
        {
            private readonly SynchronizationContext _synchronizationContext;

            public Disposable(SynchronizationContext synchronizationContext)
            {
                _synchronizationContext = synchronizationContext;
            }

            public void Dispose()
            {
                SynchronizationContext.SetSynchronizationContext(_synchronizationContext);
            }
        }
    }
}
