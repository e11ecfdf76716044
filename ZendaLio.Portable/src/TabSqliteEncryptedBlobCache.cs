/*
 * Extends the encrypted SQLite blob cache so that a CryptographicException thrown synchronously by
 * the base read or write filter wipes the cache, reports the exception and returns an errored
 * observable instead of throwing. Both disk filters send that exception to one shared handler, so
 * read and write failures are handled the same way.
 */
using System;
using System.Reactive.Linq;
using Akavache;
using Akavache.Sqlite3;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Reactive.Concurrency;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable {
    public class TabSqliteEncryptedBlobCache : SQLiteEncryptedBlobCache
    {
        private readonly IInsightsService _insightsService;

        public TabSqliteEncryptedBlobCache( string databaseFile, IInsightsService insightsService, IEncryptionProvider encryptionProvider = null,
            IScheduler scheduler = null ) : base( databaseFile, encryptionProvider, scheduler )
        {
            _insightsService = insightsService;
        }

        private IObservable<byte[]> HandleEncryptionError( CryptographicException e )
        {
            // Every entry is invalidated and the database vacuumed, blocking until both finish,
            // before the error is reported.
            InvalidateAll().Wait();
            Vacuum().Wait();
            _insightsService.Report( e );
            // Callers receive KeyNotFoundException, so data that cannot be decrypted looks like a
            // missing entry.
            return Observable.Throw<byte[]>( new KeyNotFoundException( e.Message, e ) );
        }

        protected override IObservable<byte[]> AfterReadFromDiskFilter( byte[] data, IScheduler scheduler )
        {
            try
            {
                return base.AfterReadFromDiskFilter( data, scheduler );
            }
            catch( CryptographicException e )
            {
                return HandleEncryptionError( e );
            }
        }

        protected override IObservable<byte[]> BeforeWriteToDiskFilter( byte[] data, IScheduler scheduler )
        {
            try
            {
                return base.BeforeWriteToDiskFilter( data, scheduler );
            }
            catch( CryptographicException e )
            {
                return HandleEncryptionError( e );
            }
        }
    }
}
