/*
 * Runs an action on the main thread once a task ends, whether it completed, faulted or was
 * cancelled.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using static System.Threading.Tasks.Task;

namespace ZendaLio.Forms.Extensions
{
    public static class TaskUtilities
    {
        public static Task ContinueOnMainThread(this Task task, Action action)
        {
            return task.ContinueWith(t => Device.BeginInvokeOnMainThread(action));
        }
    }
}
