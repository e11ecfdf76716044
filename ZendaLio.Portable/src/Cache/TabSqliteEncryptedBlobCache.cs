/*
 * Extends Akavache's encrypted SQLite blob cache so that a CryptographicException thrown while
 * encrypting or decrypting wipes the whole cache instead of propagating. Both disk filters call
 * the base filter and send that exception to one shared handler. The handler invalidates and
 * vacuums synchronously, reports the error, and returns a failing observable.
 */
using Akavache;
using Akavache.Sqlite3;
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using ZendaLio.Portable.Services;
namespace ZendaLio.Portable.Cache
{
    public class TabSqliteEncryptedBlobCache : SQLiteEncryptedBlobCache
    {
        private readonly IInsightsService _insightsService;
        public TabSqliteEncryptedBlobCache(string databaseFile, IInsightsService insightsService, IEncryptionProvider encryptionProvider, IScheduler scheduler) : base(databaseFile, encryptionProvider, scheduler)
        {
            _insightsService = insightsService;
        }
        private IObservable<byte[]> HandleEncryptionError(CryptographicException e)
        {
            // Wait blocks until each base operation completes, so all entries are invalidated and
            // the file is vacuumed before the error is reported.
            base.InvalidateAll().Wait();
            base.Vacuum().Wait();
            _insightsService.Report(e);
            // The failure is delivered inside the observable as KeyNotFoundException, so callers
            // see a missing entry rather than a decryption fault.
            return Observable.Throw<byte[]>(new KeyNotFoundException(e.Message, e));
        }
        protected override IObservable<byte[]> AfterReadFromDiskFilter(byte[] data, IScheduler scheduler)
        {
            try
            {
                return base.AfterReadFromDiskFilter(data, scheduler);
            }
            catch (CryptographicException e)
            {
                return HandleEncryptionError(e);
            }
        }
        protected override IObservable<byte[]> BeforeWriteToDiskFilter(byte[] data, IScheduler scheduler)
        {
            try
            {
                return base.BeforeWriteToDiskFilter(data, scheduler);
            }
            catch (CryptographicException e)
            {
                return HandleEncryptionError(e);
            }
        }
    }
}
