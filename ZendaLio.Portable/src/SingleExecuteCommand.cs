/*
 * Wraps Command so that Execute runs the action only when CanExecute allows it and the busy flag
 * is clear, with the flag held for a delay after each run.
 */
using System;
using System.Threading.Tasks;

namespace ZendaLio.Portable
{
    public class SingleExecuteCommand : Command
    {
        /// <summary>
        /// Set before the action runs and cleared only by the delayed continuation, so calls made
        /// from inside the action are ignored too.
        /// </summary>
        private bool _isExecuting;

        public SingleExecuteCommand(Action<object> execute) : base(execute) { }

        public SingleExecuteCommand(Action execute) : base(execute) { }

        public SingleExecuteCommand(Action<object> execute, Func<object, bool> canExecute) : base(execute, canExecute) { }

        public SingleExecuteCommand(Action execute, Func<bool> canExecute) : base(execute, canExecute) { }


        public override void Execute(object parameter)
        {
            if (CanExecute(parameter) && !_isExecuting)
            {
                _isExecuting = true;
                try
                {
                    // If this throws, the finally block still schedules the reset, so the command
                    // becomes usable again after the delay.
                    _execute(parameter);
                }
                finally
                {
                    // Further calls are ignored for 500 ms after an execution. The flag is reset on a
                    // pool thread.
                    Task.Delay(500).ContinueWith((task) => _isExecuting = false);
                }
            }
        }
    }
}
