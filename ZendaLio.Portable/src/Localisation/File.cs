/*
 * Enumerates twelve members, Openfile 0 to FinishingUp 11; inside this namespace a bare File means
 * this enum before any imported File type.
 */
using System.Resources;

namespace ZendaLio.Portable.Localisation
{
    public enum File
    {
        Openfile,
        SaveFileToDevice,
        Downloading,
        Downloaded,
        CannotViewInBrowser,
        CannotDownloadThisFile,
        NoFileFound,
        NoFileFoundExplanatory,
        UploadingFilesPlural,
        UploadingFilesSingular,
        UploadProgressMultiple,
        FinishingUp
    }
}
