/*
 * Exposes an encrypted, SQLite-backed Akavache blob cache through ISecureCacheService. Almost
 * every member forwards to the wrapped cache unchanged and returns its observable. GetSize adds to
 * this by querying the SQLite table directly. Clear chains three cache operations in a fixed
 * order.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Akavache.Sqlite3;
using ZendaLio.Portable.Cache;

namespace ZendaLio.Portable.Services
{
    public class SecureCacheService : ISecureCacheService
    {
        private readonly SQLiteEncryptedBlobCache _cache;

        public SecureCacheService(SQLiteEncryptedBlobCache cache)
        {
            _cache = cache;
        }
        
        public IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null)
        {
            return _cache.Insert(key, data, absoluteExpiration);
        }

        public IObservable<byte[]> Get(string key)
        {
            return _cache.Get(key);
        }

        public IObservable<IEnumerable<string>> GetAllKeys()
        {
            return _cache.GetAllKeys();
        }

        public IObservable<DateTimeOffset?> GetCreatedAt(string key)
        {
            return _cache.GetCreatedAt(key);
        }

        public IObservable<Unit> Flush()
        {
            return _cache.Flush();
        }

        public IObservable<Unit> Invalidate(string key)
        {
            return _cache.Invalidate(key);
        }

        public IObservable<Unit> InvalidateAll()
        {
            return _cache.InvalidateAll();
        }

        public IObservable<Unit> Vacuum()
        {
            return _cache.Vacuum();
        }

        public IObservable<Unit> InsertObject<T>(string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            return _cache.InsertObject(key, value, absoluteExpiration);
        }

        public IObservable<Unit> InsertObjects<T>(IDictionary<string, T> keyValuePairs,
            DateTimeOffset? absoluteExpiration = null)
        {
            return _cache.InsertObjects(keyValuePairs, absoluteExpiration);
        }

        public IObservable<T> GetObject<T>(string key)
        {
            return _cache.GetObject<T>(key);
        }

        public IObservable<Unit> InvalidateObjects<T>(IEnumerable<string> keys)
        {
            return _cache.InvalidateObjects<T>(keys);
        }

        /// <summary>
        /// Both members return the wrapped cache's own shutdown signal and scheduler.
        /// </summary>
        public IObservable<Unit> Shutdown => _cache.Shutdown;
        public IScheduler Scheduler => _cache.Scheduler;

        public long GetSize()
        {
            // This is raw SQL on the cache's own connection: SUM(length(Value)) totals the stored
            // value bytes across all CacheElement rows. An aggregate with no GROUP BY returns
            // exactly one row, so index 0 always exists.
            return _cache.Connection.Query<CacheSize>("select SUM(length(Value)) as Length from CacheElement")[0]
                .Length;
        }

        public async Task Clear()
        {
            // Each await waits for its observable to finish before the next step starts. Entries
            // are invalidated first so that Vacuum can then reclaim their space in the database
            // file, and Flush runs last.
            await InvalidateAll();
            await Vacuum();
            await Flush();
        }
    }
}
