/*
 * Wraps an async delegate as a command. Both entry points check CanExecute first and do nothing
 * when it returns false. Execute does not wait; it hands the task and the optional error handler
 * to FireAndForgetSafeAsync. ExecuteAsync returns the task, so the caller sees any exception.
 * CanExecuteChanged listeners are held through a weak event manager and are raised only by
 * ChangeCanExecute.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Portable
{
    /// <summary>
    /// Command over an async action. ICommand.Execute starts the action and hands any exception to
    /// the error handler; ExecuteAsync lets the caller await it.
    /// </summary>
    public class AsyncCommand : IChangeableAsyncCommand
    {
        protected readonly Func<object, Task> _execute;
        protected readonly Func<object, bool> _canExecute;
        private readonly IErrorHandler _errorHandler;
        private readonly XamarinWeakEventManager _weakEventManager = new XamarinWeakEventManager();

        public AsyncCommand(Func<object, Task> execute, Func<object, bool> canExecute = null, IErrorHandler errorHandler = null)
        {
            // The action is required; a null canExecute means the command can always run.
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
            _errorHandler = errorHandler;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers are held weakly, so a subscribed view is not kept alive by this command.
            add { _weakEventManager.AddEventHandler(value, nameof(CanExecuteChanged)); }
            remove { _weakEventManager.RemoveEventHandler(value, nameof(CanExecuteChanged)); }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public virtual Task ExecuteAsync(object parameter = null)
        {
            // A refused call returns an already completed task, so an awaiting caller cannot tell
            // it from a run that finished.
            return CanExecute(parameter) ? _execute(parameter) : Task.CompletedTask;
        }

        public void Execute(object parameter)
        {
            ExecuteAsync(parameter).FireAndForgetSafeAsync(_errorHandler);
        }

        public void ChangeCanExecute()
        {
            _weakEventManager.HandleEvent(this, EventArgs.Empty, nameof(CanExecuteChanged));
        }
    }
}
