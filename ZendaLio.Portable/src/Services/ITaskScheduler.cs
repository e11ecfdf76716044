/*
 * Declares one method that runs an async delegate on a new thread.
 */
using System;
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public interface ITaskScheduler
    {
        Task RunOnNewThread(Func<Task> action);
    }
}
