/*
 * Creates the command objects that view models bind to, choosing the synchronous or asynchronous
 * class by overload. Every async command receives the error handler given at construction; the
 * sync and single-execute sync commands receive none. Overloads whose delegates take no parameter
 * are wrapped in lambdas that ignore the command parameter, so both shapes reach the same
 * constructors.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Commands;

namespace ZendaLio.Portable.Factories
{
    /// <summary>
    /// Builds Command, AsyncCommand and their single-execute forms. Errors thrown by an async
    /// command run through ICommand.Execute go to the error handler, if one is given.
    /// </summary>
    public class ChangeableCommandFactory : IChangeableCommandFactory
    {
        /// <summary>
        /// May be null. It is handed unchanged to every async command this factory builds.
        /// </summary>
        private readonly IErrorHandler _errorHandler;

        public ChangeableCommandFactory(IErrorHandler errorHandler = null)
        {
            _errorHandler = errorHandler;
        }

        public IChangeableCommand Create(Action execute) => new Command(execute);

        public IChangeableCommand Create(Action<object> execute) => new Command(execute);

        public IChangeableCommand Create(Action execute, Func<bool> canExecute) => new Command(execute, canExecute);

        public IChangeableCommand Create(Action<object> execute, Func<object, bool> canExecute) => new Command(execute, canExecute);

        public IChangeableAsyncCommand CreateAsync(Func<Task> execute) => new AsyncCommand(_ => execute(), null, _errorHandler);

        public IChangeableAsyncCommand CreateAsync(Func<object, Task> execute) => new AsyncCommand(execute, null, _errorHandler);

        public IChangeableAsyncCommand CreateAsync(Func<Task> execute, Func<bool> canExecute) =>
            new AsyncCommand(_ => execute(), _ => canExecute(), _errorHandler);

        public IChangeableAsyncCommand CreateAsync(Func<object, Task> execute, Func<object, bool> canExecute) =>
            new AsyncCommand(execute, canExecute, _errorHandler);

        /// <summary>
        /// execute casts the parameter to T. canExecute passes a T parameter through, treats a null
        /// parameter as default(T), and returns false for any other type; for example, with T as
        /// int, a null parameter calls canExecute(0) and a string returns false. Leaving canExecute
        /// null passes null, so no predicate is set.
        /// </summary>
        public IChangeableAsyncCommand CreateAsync<T>(Func<T, Task> execute, Func<T, bool> canExecute = null) =>
            new AsyncCommand(p => execute((T)p), canExecute == null ? null : p => p is T t ? canExecute(t) : p == null && canExecute(default), _errorHandler);

        public IChangeableAsyncCommand CreateSingleExecuteAsync(Func<Task> execute, Func<object, bool> canExecute = null) =>
            new SingleExecuteAsyncCommand(execute, canExecute, _errorHandler);

        /// <summary>
        /// Unlike the async single-execute form, this one gets no error handler.
        /// </summary>
        public IChangeableCommand CreateSingleExecute(Action execute) => new SingleExecuteCommand(execute);
    }
}
