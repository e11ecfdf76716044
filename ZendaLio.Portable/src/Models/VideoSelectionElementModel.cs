/*
 * Form element model for picking videos: its type defaults to Videos, and its file list reads and
 * writes under the JSON name videos.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Models.FormElements.Common;
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    public sealed class VideoSelectionElementModel : BaseMediaSelectionElementModel, IFormElementModel
    {
        public override FormElementType Type { get; set; } = FormElementType.Videos;

        [JsonProperty(PropertyName = "videos")]
        public override IList<BaseFileImageModel> Files { get; set; }
    }
}
