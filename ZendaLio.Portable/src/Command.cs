/*
 * An ICommand that wraps an execute action and an optional predicate. CanExecute defers to the
 * predicate, or returns true when there is none. ChangeCanExecute raises CanExecuteChanged through
 * the weak event manager, which holds the subscribers under the event's name. When a looper action
 * is set, the event is raised inside that action.
 */
using ZendaLio.Portable.Commands;
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;

namespace ZendaLio.Portable
{
	public class Command : ICommand, IChangeableCommand
	{
		protected readonly Func<object, bool> _canExecute;
		protected readonly Action<object> _execute;

		//needed for threading back to the xamarin UI thread
		private Action<Action> _looper;
		public Action<Action> LooperThreadAction { get { return _looper; } set { _looper = value; } }
		protected readonly XamarinWeakEventManager _weakEventManager = new XamarinWeakEventManager();

		public Command(Action<object> execute)
		{
			if (execute == null)
				throw new ArgumentNullException("execute");

			_execute = execute;
		}

		/// <summary>
		/// The chained constructor receives a lambda that is never null. So a null execute is
		/// caught only by the check in this body, and execute itself is called only when Execute
		/// runs.
		/// </summary>
		public Command(Action execute) : this(o =>
		{
			execute();
		})
		{
			if (execute == null)
				throw new ArgumentNullException("execute");
		}

		public Command(Action<object> execute, Func<object, bool> canExecute)
			: this(execute)
		{
			if (canExecute == null)
				throw new ArgumentNullException("canExecute");
			_canExecute = canExecute;
		}

		/// <summary>
		/// Adapts parameterless delegates to the object-taking overload. Both null checks here run
		/// after chaining, because the wrapping lambdas themselves are never null.
		/// </summary>
		public Command(Action execute, Func<bool> canExecute) : this(o => execute(), o => canExecute())
		{
			if (execute == null)
				throw new ArgumentNullException("execute");
			if (canExecute == null)
				throw new ArgumentNullException("canExecute");
		}

		public bool CanExecute(object parameter)
		{
			return _canExecute == null || _canExecute(parameter);
		}

		public event EventHandler CanExecuteChanged
		{
			add { _weakEventManager.AddEventHandler(value, "CanExecuteChanged"); }
			remove { _weakEventManager.RemoveEventHandler(value, "CanExecuteChanged"); }
		}

		public virtual void Execute(object parameter)
		{
			// Runs the action without consulting CanExecute.
			_execute(parameter);
		}

		public void ChangeCanExecute()
		{
			if (LooperThreadAction != null)
			{
				LooperThreadAction(() =>
				{
					_weakEventManager.HandleEvent(this, EventArgs.Empty, "CanExecuteChanged");
				});
				return;
			}
			_weakEventManager.HandleEvent(this, EventArgs.Empty, "CanExecuteChanged");
		}
	}
}
