/*
 * Read-only settings for push, the permissions page, and the NoLogin username and password.
 */
namespace ZendaLio.Portable.Services
{
    public interface ISettingsAccessor
    {
        bool EnablePush { get; }
        bool EnablePermissionsPage { get; }
        string NoLoginUsername { get; }
        string NoLoginPassword { get; }
    }
}
