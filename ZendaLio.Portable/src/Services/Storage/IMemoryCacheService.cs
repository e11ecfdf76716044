namespace ZendaLio.Portable.Services.Storage
{
    /// <summary>
    /// Key-value settings kept in memory for the app's process only.
    /// </summary>
    public interface IMemoryCacheService : IStorageService
    {
    }
}
