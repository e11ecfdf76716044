/*
 * Copies a fixed set of keyed values, once, from the older store exposed as
 * MigratedPersistentCache into PersistedCache, both reached through the shared ICacheContext.
 * MigrateIfRequired checks a completion flag in PersistedCache, then awaits one typed helper per
 * key in sequence, and finally sets the flag so later calls return at once. Each helper reads its
 * key with a fixed type from the old store and writes the value under the same key. A
 * KeyNotFoundException means the key is absent from the old store, so that key is skipped and
 * PersistedCache keeps whatever it had.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable.Services.Storage;
namespace ZendaLio.Portable.Cache
{
    public class PersistedCacheMigrator : IPersistedCacheMigrator
    {
        private ICacheContext _cacheContext;
        public PersistedCacheMigrator(ICacheContext cacheContext)
        {
            _cacheContext = cacheContext;
        }
        public async Task MigrateIfRequired()
        {
            // Defaults to false when the flag was never written, so a first run performs the
            // migration.
            var persistedCacheMigrated = _cacheContext.PersistedCache.Get("HasMigratedPersistentCache", false);
            if (persistedCacheMigrated)
            {
                return;
            }
            // Keys are migrated one at a time in this order; each await finishes before the next
            // key is read.
            await MigrateIntegerValue("AppCount");
            await MigrateBooleanValue("HasLoggedIn");
            await MigrateBooleanValue("HasFailedNavigation");
            await MigrateBooleanValue("HasLoggedOut");
            // The completion flag is also copied from the old store, but the final Set below
            // overwrites it with true in every case.
            await MigrateBooleanValue("HasMigratedPersistentCache");
            await MigrateBooleanValue("HasResetPassword");
            await MigrateBooleanValue("LockerBiometricsEnableState");
            await MigrateBooleanValue("NeedsExternalCookiesCleared");
            await MigrateBooleanValue("SkipAutomaticLogin");
            await MigrateDateTimeValue("LockerLocalPasscodeExpiration");
            await MigrateDateTimeValue("LockerLockoutEndDate");
            await MigrateDateTimeValue("LockoutEndDate");
            await MigrateStringValue("UserWantsNotifications");
            await MigrateStringValue("AcceptedTerms");
            await MigrateStringValue("UserId");
            await MigrateStringValue("WorkspaceName");
            // Reached only if every helper completed. If a helper throws anything other than
            // KeyNotFoundException, the flag stays unset and the whole migration reruns on the
            // next call.
            _cacheContext.PersistedCache.Set("HasMigratedPersistentCache", true);
        }
        /// <summary>
        /// An absent key raises KeyNotFoundException, which is ignored. The other three helpers
        /// follow the same pattern with a different type argument.
        /// </summary>
        private async Task MigrateIntegerValue(string key)
        {
            try
            {
                var value = await _cacheContext.MigratedPersistentCache.GetObject<int>(key);
                _cacheContext.PersistedCache.Set(key, value);
            }
            catch (KeyNotFoundException)
            {
            }
        }
        private async Task MigrateBooleanValue(string key)
        {
            try
            {
                var value = await _cacheContext.MigratedPersistentCache.GetObject<bool>(key);
                _cacheContext.PersistedCache.Set(key, value);
            }
            catch (KeyNotFoundException)
            {
            }
        }
        private async Task MigrateStringValue(string key)
        {
            try
            {
                var value = await _cacheContext.MigratedPersistentCache.GetObject<string>(key);
                _cacheContext.PersistedCache.Set(key, value);
            }
            catch (KeyNotFoundException)
            {
            }
        }
        private async Task MigrateDateTimeValue(string key)
        {
            try
            {
                var value = await _cacheContext.MigratedPersistentCache.GetObject<DateTime>(key);
                // Stored as UTC. A Local value is shifted by the local offset, a Utc value is kept
                // as is, and an Unspecified value is treated as local time.
                _cacheContext.PersistedCache.Set(key, value.ToUniversalTime());
            }
            catch (KeyNotFoundException)
            {
            }
        }
    }
}
