/*
 * Builds a fresh path under a UserFiles folder for a temporary copy of a file, putting the given
 * name inside a random subfolder so repeated names don't collide.
 */
using ZendaLio.Portable.Services;
using System;
using System.IO;

namespace ZendaLio.Portable.Extensions
{
    public static class IExternalFileServiceExtensions
    {
        public static string GenerateUniqueLocalPathForTemporaryFile(this IExternalFileService externalFileService, string fileName)
        {
            var basePath = Path.Combine(externalFileService?.LocalFileDirectoryPath??"", "UserFiles");
            // The dashes are stripped, leaving 32 hex digits. The folder is only named here, not
            // created, and a null service yields a relative UserFiles path.
            var unique = Guid.NewGuid().ToString().Replace("-", string.Empty);
            return Path.Combine(basePath, unique, fileName);
        }
    }
}
