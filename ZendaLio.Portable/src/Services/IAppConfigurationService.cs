/*
 * Reads the current AppConfiguration and saves a new one.
 */
namespace ZendaLio.Portable.Services
{
    public interface IAppConfigurationService
    {
        AppConfiguration GetCurrentConfiguration();
        void SaveConfiguration(AppConfiguration configuration);
    }
}
