/*
 * Stores the currently selected app's GUID as a string in disk storage under one fixed key, and
 * parses it back on read.
 */
using System;
using ZendaLio.Portable.Services.Storage;
namespace ZendaLio.Portable.Services
{
    public class CurrentAppService : ICurrentAppService
    {
        private readonly IDiskStorageService _persistedCacheService;
        private static string _currentAppKey = "CurrentApp";

        public CurrentAppService(IDiskStorageService persistedCacheService)
        {
            _persistedCacheService = persistedCacheService;
        }

        public Guid GetCurrentAppGuid()
        {
            Guid appGuid;
            // If the stored value is missing or can't be parsed, appGuid stays Guid.Empty, so
            // callers get Guid.Empty rather than an exception.
            Guid.TryParse(_persistedCacheService.Get(_currentAppKey), out appGuid);
            return appGuid;
        }

        public void SetCurrentAppGuid(Guid guid)
        {
            _persistedCacheService.Set(_currentAppKey, guid.ToString());
        }
    }
}
