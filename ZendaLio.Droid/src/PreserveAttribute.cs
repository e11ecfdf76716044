using Akavache.Sqlite3;

namespace ZendaLio.Droid {
    // As per https://forums.xamarin.com/discussion/187096/how-to-resolve-vital-issue-akavache-sqlite3-and-none-persistent-key-memory-cache-problem-in-xamarin-forms
    // Resolve Akavache bug with linker
    [Preserve]
    public static class LinkerPreserve {
        /// <summary>
        /// The throw names SQLitePersistentBlobCache so the linker keeps that type. The class is
        /// never meant to be initialised.
        /// </summary>
        static LinkerPreserve() {
            throw new System.Exception( typeof( SQLitePersistentBlobCache ).FullName );
        }
    }

    /// <summary>
    /// Marks types so the linker keeps them.
    /// </summary>
    public class PreserveAttribute : System.Attribute {
    }
}
