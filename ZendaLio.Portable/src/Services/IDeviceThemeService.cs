using System.Threading.Tasks;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// The app icon and the title bar colours.
    /// </summary>
    public interface IDeviceThemeService
    {
        Task<AppIconSet> GetCurrentIconSet();

        void SetAppIcon(AppIconSet appIcon);

        void SetAppIconAndDisableOtherIcons();

        void SetTitleBarColorAndAppTheme(string titleBarColorString, string backgroundColorString);
    }
}
