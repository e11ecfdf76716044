/*
 * Runs work on the main thread, either queued without waiting or as awaitable calls for actions,
 * value functions and async functions.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public interface IMainThreadService
    {
        bool IsMainThread { get; }
        /// <summary>
        /// Returns void, so callers cannot await the action or catch its exceptions.
        /// </summary>
        void BeginInvokeOnMainThread(Action action);
        Task InvokeOnMainThreadAsync(Action action);
        Task<T> InvokeOnMainThreadAsync<T>(Func<T> func);
        Task InvokeOnMainThreadAsync(Func<Task> funcTask);
        Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask);
        Task<SynchronizationContext> GetMainThreadSynchronizationContextAsync();
    }
}
