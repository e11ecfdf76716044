/*
 * A changeable command whose API and navigation services are supplied through set-only properties,
 * plus ExecuteWithoutNavigation.
 */
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Command
{
    public interface ILogoutCommand : IChangeableCommand
    {
        ITabApiService ApiService { set; }
        INavigationService NavigationService { set; }
        void ExecuteWithoutNavigation(object parameter);
    }
}
