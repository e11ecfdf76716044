using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// Title sets the schema title for Newtonsoft.Json; serialized member names are unaffected.
    /// </summary>
    [JsonObject(Title = "Form")]
    public class FormContent : Content
    {
        public IList<FormElement> Elements { get; set; }

        /// <summary>
        /// Read as "FormType": "Type" is the content's own type.
        /// </summary>
        [JsonProperty("FormType")]
        public FormType Type { get; set; }

        public string FormSubmissionUrl { get; set; }
        public string SubmitButtonText { get; set; }
    }
}
