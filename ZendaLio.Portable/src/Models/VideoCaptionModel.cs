/*
 * A caption-bearing video entry for form elements, reporting its caption as the display name and
 * Videos as its element type.
 */
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models
{
    public sealed class VideoCaptionModel : BaseFileImageModel
    {
        public string Caption { get; set; }

        public override string FileNameOrCaption => Caption;

        public override FormElementType ElementType => FormElementType.Videos;
    }
}
