namespace ZendaLio.Portable.Cache
{
    /// <summary>
    /// The platform's cache of downloaded images.
    /// </summary>
    public interface IImageCache : IManagedCache
    {
    }
}
