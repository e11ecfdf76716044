/*
 * Holds a string constant naming the image HTTP cache resource.
 */
namespace ZendaLio.Portable
{
    public class ResourceKey
    {
        public const string ImageHttpCache = "ImageHttpCache";
    }
}
