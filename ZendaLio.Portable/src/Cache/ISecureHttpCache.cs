namespace ZendaLio.Portable.Cache
{
    /// <summary>
    /// HTTP response cache kept in the secure cache.
    /// </summary>
    public interface ISecureHttpCache : IHttpCache
    {
    }
}
