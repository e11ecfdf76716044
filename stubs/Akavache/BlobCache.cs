// Stand-in for the Akavache package (not served here): the members of BlobCache that the app
// calls.
namespace Akavache
{
    /// <summary>
    /// Holds the application name that the caches are stored under.
    /// </summary>
    public static class BlobCache
    {
        public static string ApplicationName { get; set; }
    }
}
