/*
 * Kinds of validation check; Unset is the zero default.
 */
namespace ZendaLio.Portable.Models
{
    public enum ValidationType
    {
        Unset,
        Required,
        MaxFileSize,
        AcceptedFileType
    }
}
