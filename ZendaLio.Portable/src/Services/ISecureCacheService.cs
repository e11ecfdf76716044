namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// The blob and object cache whose contents are encrypted.
    /// </summary>
    public interface ISecureCacheService : ICacheService
    {
    }
}
