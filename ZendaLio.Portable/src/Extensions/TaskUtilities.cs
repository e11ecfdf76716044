using System;
using System.Threading.Tasks;

namespace ZendaLio.Portable.Extensions
{
    public static class TaskUtilities
    {
        /// <summary>
        /// Safely execute an "async void"-style task, like "Execute" in an ICommand.
        /// Performs an "await" and catches top-level exceptions.
        /// </summary>
        public static async void FireAndForgetSafeAsync(this Task task, IErrorHandler handler = null)
        {
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                handler?.HandleError(ex);
            }
        }

        /// <summary>
        ///  Same as its parent method, but prevents the awaiter from trying to resume operation on the UI thread.
        /// </summary>
        public static async void FireAndForgetSafeAsyncConfigureAwaitFalse(this Task task,
            IErrorHandler handler = null)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                handler?.HandleError(ex);
            }
        }

        /// <summary>
        /// Blocks the calling thread until the task finishes; running the await on the thread pool
        /// avoids waiting on a captured context.
        /// </summary>
        public static void WaitOnNewThread(this Task task, IErrorHandler handler = null)
        {
            try
            {
                Task.Run(async () => await task.ConfigureAwait(false)).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                handler?.HandleError(ex);
            }
        }

        /// <summary>
        /// Any exception becomes a null result.
        /// </summary>
        public static async Task<string> CatchAndReturnNull(this Task<string> task)
        {
            try
            {
                return await task;
            }
            catch
            {
                return default;
            }
        }
    }
}
