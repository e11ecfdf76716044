/*
 * Reports the size of the directory at a given path as a long.
 */
#region Using Directives


#endregion

namespace ZendaLio.Portable.Services
{
    public interface IDirectorySizeService
    {
        long GetDirectorySize(string path);
    }
}
