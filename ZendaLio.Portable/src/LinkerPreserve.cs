/*
 * A [Preserve]-marked class whose static constructor throws an exception carrying
 * SQLitePersistentBlobCache's full name the first time the class is used.
 */
using System;
using Akavache.Sqlite3;

namespace ZendaLio.Portable
{
    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {
            throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
        }
    }

    public class PreserveAttribute : System.Attribute { }
}
