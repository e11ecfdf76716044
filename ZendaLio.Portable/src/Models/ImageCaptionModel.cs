/*
 * A photo entry whose display text is its caption and whose form element type is Photos.
 */
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models
{
    public sealed class ImageCaptionModel : BaseFileImageModel
    {
        public string Caption { get; set; }

        public override string FileNameOrCaption => Caption;

        public override FormElementType ElementType => FormElementType.Photos;
    }
}
