/*
 * Static read-only values shared across the app: image scale and size limits, a cache application
 * name, and platform name strings.
 */
namespace ZendaLio.Portable
{
    public static class Constants
    {
        public static readonly int PinchPanMaxScale = 6;
        public static readonly int MaxImageSize = 2048;
        public static readonly string CacheApplicationName = "TABClient";
        public static readonly string Android = "Android";
        public static readonly string iOS = "iOS";
    }
}
