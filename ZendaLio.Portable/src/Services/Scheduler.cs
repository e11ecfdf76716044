/*
 * Runs an async delegate on the thread pool through Task.Run and returns its task.
 */
using System;
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public class Scheduler : ITaskScheduler
    {
        public Task RunOnNewThread(Func<Task> action)
        {
            return Task.Run(action);
        }
    }
}
