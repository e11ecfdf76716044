/*
 * Writes bytes to a path, checks whether a path exists, and deletes a file's parent directory.
 */
namespace ZendaLio.Portable.Services
{
    public interface IFileWriter
    {
        void Write(string filePath, byte[] bytes);
        bool Exists(string filePath);
        void DeleteParentDirectory(string filePath);
    }
}
