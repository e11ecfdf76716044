// Stand-in for the Akavache.Sqlite3 package (not served here): a key-value cache in one SQLite
// file, over sqlite-net-pcl. Objects are stored as their JSON.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text;
using Newtonsoft.Json;
using SQLite;

namespace Akavache.Sqlite3
{
    /// <summary>
    /// Every value goes through BeforeWriteToDiskFilter on its way in and AfterReadFromDiskFilter
    /// on its way out. A missing or expired key fails with KeyNotFoundException.
    /// </summary>
    public class SQLitePersistentBlobCache : IDisposable
    {
        private readonly object _gate = new object();
        private readonly AsyncSubject<Unit> _shutdown = new AsyncSubject<Unit>();

        public SQLitePersistentBlobCache(string databaseFile, IScheduler scheduler = null)
        {
            Scheduler = scheduler ?? TaskPoolScheduler.Default;
            Connection = new SQLiteConnection(databaseFile);
            Connection.CreateTable<CacheElement>();
        }

        public SQLiteConnection Connection { get; }

        public IScheduler Scheduler { get; }

        public IObservable<Unit> Shutdown => _shutdown;

        public IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null)
        {
            return Write(key, null, data, absoluteExpiration);
        }

        public IObservable<byte[]> Get(string key)
        {
            return Read(key).SelectMany(element => AfterReadFromDiskFilter(element.Value, Scheduler));
        }

        public IObservable<IEnumerable<string>> GetAllKeys()
        {
            return Run(() =>
            {
                var now = DateTime.UtcNow.Ticks;
                return (IEnumerable<string>)Connection.Table<CacheElement>()
                    .Where(e => e.Expiration == 0 || e.Expiration > now)
                    .Select(e => e.Key)
                    .ToList();
            });
        }

        public IObservable<DateTimeOffset?> GetCreatedAt(string key)
        {
            return Run(() =>
            {
                var element = Find(key);
                return element == null ? (DateTimeOffset?)null : new DateTimeOffset(element.CreatedAt, TimeSpan.Zero);
            });
        }

        /// <summary>
        /// Completes at once and waits for nothing in this stub, whereas Akavache's Flush completes
        /// only once the writes queued before it are done.
        /// </summary>
        public IObservable<Unit> Flush()
        {
            return Observable.Return(Unit.Default);
        }

        public IObservable<Unit> Invalidate(string key)
        {
            return Run(() =>
            {
                Connection.Delete<CacheElement>(key);
                return Unit.Default;
            });
        }

        public IObservable<Unit> InvalidateAll()
        {
            return Run(() =>
            {
                Connection.DeleteAll<CacheElement>();
                return Unit.Default;
            });
        }

        /// <summary>
        /// Drops expired rows and compacts the file.
        /// </summary>
        public IObservable<Unit> Vacuum()
        {
            return Run(() =>
            {
                Connection.Execute("delete from CacheElement where Expiration > 0 and Expiration <= ?", DateTime.UtcNow.Ticks);
                Connection.Execute("vacuum");
                return Unit.Default;
            });
        }

        public IObservable<Unit> InsertObject<T>(string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            return Observable.Defer(() => Write(key, typeof(T).FullName, Serialize(value), absoluteExpiration));
        }

        public IObservable<Unit> InsertObjects<T>(IDictionary<string, T> keyValuePairs, DateTimeOffset? absoluteExpiration = null)
        {
            return keyValuePairs
                .Select(pair => InsertObject(pair.Key, pair.Value, absoluteExpiration))
                .Concat()
                .LastOrDefaultAsync();
        }

        public IObservable<T> GetObject<T>(string key)
        {
            return Get(key).Select(Deserialize<T>);
        }

        public IObservable<Unit> InvalidateObjects<T>(IEnumerable<string> keys)
        {
            return Run(() =>
            {
                foreach (var key in keys)
                {
                    Connection.Delete<CacheElement>(key);
                }
                return Unit.Default;
            });
        }

        protected virtual IObservable<byte[]> BeforeWriteToDiskFilter(byte[] data, IScheduler scheduler)
        {
            return Observable.Return(data);
        }

        protected virtual IObservable<byte[]> AfterReadFromDiskFilter(byte[] data, IScheduler scheduler)
        {
            return Observable.Return(data);
        }

        public void Dispose()
        {
            lock (_gate)
            {
                Connection.Dispose();
            }
            _shutdown.OnNext(Unit.Default);
            _shutdown.OnCompleted();
        }

        private IObservable<Unit> Write(string key, string typeName, byte[] data, DateTimeOffset? absoluteExpiration)
        {
            return Observable.Defer(() => BeforeWriteToDiskFilter(data, Scheduler))
                .Select(filtered => Run(() =>
                {
                    Connection.InsertOrReplace(new CacheElement
                    {
                        Key = key,
                        TypeName = typeName,
                        Value = filtered,
                        CreatedAt = DateTime.UtcNow.Ticks,
                        Expiration = absoluteExpiration?.UtcTicks ?? 0
                    });
                    return Unit.Default;
                }))
                .Concat();
        }

        private IObservable<CacheElement> Read(string key)
        {
            return Run(() => Find(key) ?? throw new KeyNotFoundException($"The given key '{key}' was not present in the cache."));
        }

        private CacheElement Find(string key)
        {
            var element = Connection.Find<CacheElement>(key);
            if (element != null && element.Expiration > 0 && element.Expiration <= DateTime.UtcNow.Ticks)
            {
                return null;
            }
            return element;
        }

        private IObservable<TResult> Run<TResult>(Func<TResult> action)
        {
            return Observable.Start(() =>
            {
                lock (_gate)
                {
                    return action();
                }
            }, Scheduler);
        }

        private static byte[] Serialize<T>(T value)
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));
        }

        private static T Deserialize<T>(byte[] data)
        {
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data));
        }
    }
}
