/*
 * An async command that skips a run while an earlier one is still in progress, and skips any run
 * CanExecute rejects. ExecuteAsync sets an in-progress flag around the awaited delegate. The
 * second constructor adapts a parameterless delegate by dropping the parameter.
 */
using System;
using System.Threading.Tasks;

namespace ZendaLio.Portable
{
    public class SingleExecuteAsyncCommand : AsyncCommand
    {
        private bool _isExecuting;

        public SingleExecuteAsyncCommand(Func<object, Task> execute, Func<object, bool> canExecute = null, IErrorHandler errorHandler = null) : base(execute, canExecute, errorHandler)
        {
        }

        public SingleExecuteAsyncCommand(Func<Task> execute, Func<object, bool> canExecute = null, IErrorHandler errorHandler = null) : this(p => execute(), canExecute, errorHandler)
        {
        }

        public override async Task ExecuteAsync(object parameter)
        {
            // The flag is not thread-safe. If _execute throws, the flag is still cleared so later
            // runs can proceed.
            if (CanExecute(parameter) && !_isExecuting)
            {
                _isExecuting = true;
                try
                {
                    // ConfigureAwait(false) means the flag reset in finally may run off the
                    // calling context.
                    await _execute(parameter).ConfigureAwait(false);
                }
                finally
                {
                    _isExecuting = false;
                }
            }
        }
    }
}
