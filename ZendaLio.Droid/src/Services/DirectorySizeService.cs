/*
 * Sums the byte lengths of all files under a directory, including every subdirectory.
 */
using System.IO;
using System.Linq;
using ZendaLio.Portable.Services;

namespace ZendaLio.Droid.Services
{
    public class DirectorySizeService : IDirectorySizeService
    {
        public long GetDirectorySize(string path)
        {
            return Directory.GetFiles(path, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length);
        }
    }
}
