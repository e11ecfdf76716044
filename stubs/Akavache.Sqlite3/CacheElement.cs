// Stand-in for the Akavache.Sqlite3 package (not served here): the row that the SQLite caches
// store, one per key.
using System;
using SQLite;

namespace Akavache.Sqlite3
{
    /// <summary>
    /// A stored value with its type name, creation time and optional expiry (UTC ticks).
    /// </summary>
    public class CacheElement
    {
        [PrimaryKey]
        public string Key { get; set; }

        public string TypeName { get; set; }

        public byte[] Value { get; set; }

        public long Expiration { get; set; }

        public long CreatedAt { get; set; }
    }
}
