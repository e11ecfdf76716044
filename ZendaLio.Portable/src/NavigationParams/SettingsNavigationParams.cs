/*
 * Navigation parameter saying whether the locker is enabled.
 */
namespace ZendaLio.Portable.NavigationParams
{
    public class SettingsNavigationParams : INavigationParams
    {
        public bool LockerEnabled { get; set; }
    }
}
