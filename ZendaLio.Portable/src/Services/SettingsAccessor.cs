/*
 * An instance wrapper that reads each ISettingsAccessor value straight from the static Settings
 * class on every access, caching nothing.
 */
namespace ZendaLio.Portable.Services
{
    public class SettingsAccessor : ISettingsAccessor
    {
        /// <inheritdoc />
        public bool EnablePush => Settings.EnablePush;

        /// <inheritdoc />
        public bool EnablePermissionsPage => Settings.EnablePermissionsPage;

        /// <inheritdoc />
        public string NoLoginUsername => Settings.NoLoginUsername;

        /// <inheritdoc />
        public string NoLoginPassword => Settings.NoLoginPassword;
    }
}
