/*
 * Adds an awaitable ExecuteAsync to ICommand; its parameter defaults to null.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZendaLio.Portable.Commands
{
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync(object parameter = null);
    }
}
