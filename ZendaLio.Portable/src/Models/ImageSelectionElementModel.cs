/*
 * A photo picker's answer model, typed as Photos and sharing the media selection base used to
 * gather form files.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models
{
    public class ImageSelectionElementModel : BaseMediaSelectionElementModel, IFormElementModel
    {
        /// <summary>
        /// Files has no initial value here, so it is null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "photos")]//must override so that it is serialised as expected
        public override IList<BaseFileImageModel> Files { get; set; }

        public override FormElementType Type { get; set; } = FormElementType.Photos;
    }
}
