/*
 * Extends ICommand with one parameterless void method, ChangeCanExecute.
 */
using System.Windows.Input;

namespace ZendaLio.Portable.Commands
{
    public interface IChangeableCommand : ICommand
    {
        void ChangeCanExecute();
    }
}
