/*
 * Navigation parameters carrying a file and an optional locker file id.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavigationParams
{
    public class FileViewModelNavigationParams : INavigationParams
    {
        public File File { get; set; }
        public int? LockerFileId { get; set; }
    }
}
