/*
 * Declares one method that returns the size of a directory as a long.
 */
using System.IO;

namespace ZendaLio.Portable.Services.Storage
{
    public interface IDirectorySizeService
    {
        long GetDirectorySize(DirectoryInfo directoryInfo);
    }
}
