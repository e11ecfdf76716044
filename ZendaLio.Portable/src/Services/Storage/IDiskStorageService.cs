namespace ZendaLio.Portable.Services.Storage
{
    /// <summary>
    /// Key-value settings that outlive the app's process.
    /// </summary>
    public interface IDiskStorageService : IStorageService
    {
    }
}
