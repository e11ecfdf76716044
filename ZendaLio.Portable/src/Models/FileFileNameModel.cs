/*
 * A file attachment entry whose display text is its file name and whose form element type is
 * Files.
 */
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models
{
    public sealed class FileFileNameModel : BaseFileImageModel
    {
        public string FileName { get; set; }

        public override string FileNameOrCaption => FileName;

        public override FormElementType ElementType => FormElementType.Files;
    }
}
