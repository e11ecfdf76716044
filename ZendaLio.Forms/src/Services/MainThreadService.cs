/*
 * Routes main-thread checks and dispatch to Xamarin.Forms' Device. Each method forwards one call
 * and adds no queueing or error handling.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZendaLio.Portable.Services;

namespace ZendaLio.Forms.Services
{
    /// <summary>
    /// The main (UI) thread, through Xamarin.Forms' Device.
    /// </summary>
    public class MainThreadService : IMainThreadService
    {
        /// <summary>
        /// Invoke is not required only on the main thread, so this is true there and false on any
        /// other thread.
        /// </summary>
        public bool IsMainThread => !Device.IsInvokeRequired;

        /// <summary>
        /// This call returns at once without waiting for the action to run.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => Device.BeginInvokeOnMainThread(action);

        public Task InvokeOnMainThreadAsync(Action action) => Device.InvokeOnMainThreadAsync(action);

        public Task<T> InvokeOnMainThreadAsync<T>(Func<T> func) => Device.InvokeOnMainThreadAsync(func);

        /// <summary>
        /// The returned task completes when the task made by funcTask on the main thread completes,
        /// not when funcTask returns.
        /// </summary>
        public Task InvokeOnMainThreadAsync(Func<Task> funcTask) => Device.InvokeOnMainThreadAsync(funcTask);

        public Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask) => Device.InvokeOnMainThreadAsync(funcTask);

        public Task<SynchronizationContext> GetMainThreadSynchronizationContextAsync() => Device.GetMainThreadSynchronizationContextAsync();
    }
}
