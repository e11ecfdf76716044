/*
 * Extends ICommand with an awaitable execution that takes an object parameter.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZendaLio.Portable.ViewModels.Command
{
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync(object parameter);
    }
}
