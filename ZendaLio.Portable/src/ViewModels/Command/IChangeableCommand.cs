/*
 * Extends ICommand with a parameterless ChangeCanExecute method that implementers must provide.
 */
using System.Windows.Input;

namespace ZendaLio.Portable.ViewModels.Command
{
    public interface IChangeableCommand : ICommand
    {
        void ChangeCanExecute();
    }
}
