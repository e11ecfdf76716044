/*
 * Result of an update check: whether an update exists, and its download page.
 */
namespace ZendaLio.Portable.Models
{
    public record BinaryUpdateCheckResource
    {
        public bool UpdateAvailable { get; init; }
        public string DownloadPageUrl { get; init; }
    }
}
