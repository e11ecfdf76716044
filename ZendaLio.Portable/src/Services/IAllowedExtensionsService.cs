/*
 * Maps a list of file extensions to a platform-native list.
 */
using System.Collections.Generic;

namespace ZendaLio.Portable.Services
{
    public interface IAllowedExtensionsService
    {
        IList<string> GetNativeExtensions(IList<string> extensions);
    }
}
