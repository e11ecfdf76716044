// Stand-in for the Akavache.Sqlite3 package (not served here): the SQLite cache whose values are
// encrypted by the given provider before they are written.
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace Akavache.Sqlite3
{
    /// <summary>
    /// Without a provider the values are stored as they are.
    /// </summary>
    public class SQLiteEncryptedBlobCache : SQLitePersistentBlobCache
    {
        private readonly IEncryptionProvider _encryptionProvider;

        public SQLiteEncryptedBlobCache(string databaseFile, IEncryptionProvider encryptionProvider = null, IScheduler scheduler = null)
            : base(databaseFile, scheduler)
        {
            _encryptionProvider = encryptionProvider;
        }

        protected override IObservable<byte[]> BeforeWriteToDiskFilter(byte[] data, IScheduler scheduler)
        {
            return _encryptionProvider == null ? Observable.Return(data) : _encryptionProvider.EncryptBlock(data);
        }

        protected override IObservable<byte[]> AfterReadFromDiskFilter(byte[] data, IScheduler scheduler)
        {
            return _encryptionProvider == null ? Observable.Return(data) : _encryptionProvider.DecryptBlock(data);
        }
    }
}
