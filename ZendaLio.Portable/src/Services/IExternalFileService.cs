using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Files kept on the device and opened in other apps.
    /// </summary>
    public interface IExternalFileService
    {
        string LocalFileDirectoryPath { get; }

        Task OpenLocalFileExternally(string localFilePath, string mediaType);

        void DeleteFileFromDevice(string localFilePath);
    }
}
