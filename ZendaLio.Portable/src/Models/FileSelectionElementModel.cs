/*
 * A file picker's answer model: it holds the chosen attachments and is typed as a Files element,
 * so form code can find its files through the media selection base.
 */
using System;
using System.Collections.Generic;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models
{
    public sealed class FileSelectionElementModel : BaseMediaSelectionElementModel, IFormElementModel
    {
        /// <summary>
        /// Starts as an empty list rather than null, so flattening the form's files sees zero items
        /// here until files are picked.
        /// </summary>
        public override IList<BaseFileImageModel> Files { get; set; } = new List<BaseFileImageModel>();

        public override FormElementType Type { get; set; } = FormElementType.Files;
    }
}
