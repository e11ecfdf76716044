/*
 * Extends IChangeableAsyncCommand with ExecuteWithoutNavigation, whose parameter has no default.
 */
using System.Threading.Tasks;

namespace ZendaLio.Portable.Commands
{
    public interface ILogoutCommand : IChangeableAsyncCommand
    {
        Task ExecuteWithoutNavigation(object parameter);
    }
}
