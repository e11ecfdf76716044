using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Commands;

namespace ZendaLio.Portable.Factories
{
    /// <summary>
    /// Creates the commands that view models and views bind to.
    /// </summary>
    public interface IChangeableCommandFactory
    {
        IChangeableCommand Create(Action execute);
        IChangeableCommand Create(Action<object> execute);
        IChangeableCommand Create(Action execute, Func<bool> canExecute);
        IChangeableCommand Create(Action<object> execute, Func<object, bool> canExecute);

        IChangeableAsyncCommand CreateAsync(Func<Task> execute);
        IChangeableAsyncCommand CreateAsync(Func<object, Task> execute);
        IChangeableAsyncCommand CreateAsync(Func<Task> execute, Func<bool> canExecute);
        IChangeableAsyncCommand CreateAsync(Func<object, Task> execute, Func<object, bool> canExecute);
        IChangeableAsyncCommand CreateAsync<T>(Func<T, Task> execute, Func<T, bool> canExecute = null);

        /// <summary>
        /// Calls that arrive while the command is still running are ignored.
        /// </summary>
        IChangeableAsyncCommand CreateSingleExecuteAsync(Func<Task> execute, Func<object, bool> canExecute = null);

        /// <summary>
        /// Calls that arrive within a short time of the last run are ignored.
        /// </summary>
        IChangeableCommand CreateSingleExecute(Action execute);
    }
}
