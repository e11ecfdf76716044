/*
 * Sums the byte lengths of every file under a directory, recursing into subdirectories; a missing
 * directory counts zero.
 */
using System.IO;

namespace ZendaLio.Portable.Services.Storage
{
    public sealed  class DirectorySizeService:IDirectorySizeService
    {
        public long GetDirectorySize(DirectoryInfo directoryInfo)
        {
            if (!directoryInfo.Exists)
            {
                return 0;
            }

            var size = 0L;
            
            foreach (var fileInfo in directoryInfo.GetFiles())
            {
                size += fileInfo.Length;
            }

            // Each subdirectory is measured by the same method, so nesting of any depth is
            // included.
            foreach (var info in directoryInfo.GetDirectories())
            {
                size += GetDirectorySize(info);
            }
            
            return size;
        }
    }
}
