/*
 * Cache contract built on Rx observables: byte blobs and typed objects are stored and read by
 * string key with an optional absolute expiry, alongside key listing, creation times,
 * invalidation, flush, vacuum and shutdown, and the members inherited from IManagedCache. Every
 * operation returns an IObservable, so results arrive by subscription rather than as return
 * values.
 */
using ZendaLio.Portable.Cache;
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Concurrency;
using Microsoft.Extensions.Caching.Memory;

namespace ZendaLio.Portable.Services
{
    public interface ICacheService : IManagedCache
    {
        // Blob cache members
        IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null);
        /// <summary>
        /// Emits the bytes stored under the key.
        /// </summary>
        IObservable<byte[]> Get(string key);

        /// <summary>
        /// Emits every stored key as one sequence.
        /// </summary>
        IObservable<IEnumerable<string>> GetAllKeys();
        /// <summary>
        /// The creation time is nullable, so a key can yield no time.
        /// </summary>
        IObservable<DateTimeOffset?> GetCreatedAt(string key);
        /// <summary>
        /// IObservable&lt;Unit&gt; members signal completion only, since Unit carries no data.
        /// </summary>
        IObservable<Unit> Flush();
        IObservable<Unit> Invalidate(string key);
        IObservable<Unit> InvalidateAll();
        IObservable<Unit> Vacuum();
        IObservable<Unit> Shutdown { get; }

        /// <summary>
        /// Gets the Scheduler associated with this cache instance.
        /// This may be null.
        /// </summary>
        IScheduler Scheduler { get; }

        /// <summary>
        /// Typed counterpart of Insert; expiry defaults to null.
        /// </summary>
        IObservable<Unit> InsertObject<T>(string key, T value, DateTimeOffset? absoluteExpiration = null);
        /// <summary>
        /// Inserts many typed values under their dictionary keys with one shared expiry.
        /// </summary>
        IObservable<Unit> InsertObjects<T>(IDictionary<string, T> keyValuePairs, DateTimeOffset? absoluteExpiration = null);
        IObservable<T> GetObject<T>(string key);
        /// <summary>
        /// Invalidates several typed entries by key in one call.
        /// </summary>
        IObservable<Unit> InvalidateObjects<T>(IEnumerable<string> keys);
    }
}
