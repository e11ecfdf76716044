/*
 * Abstract base for every field definition in a form. It holds the shared id, title, placeholder,
 * default value, validations and conditional rules that each concrete element passes up through
 * the constructor. Serialisation goes through the attached converter, and the KnownType list names
 * the ten concrete element classes for data contract serialisation.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models.FormElements;
using ZendaLio.Portable.Models.FormElements.Common;
using ZendaLio.Portable.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ZendaLio.Portable.Models
{
    [JsonObject(Title = "FormElement")]
    [JsonConverter(typeof(FormElementCreationConverter))]

    [KnownType(typeof(DropdownElement))]
    [KnownType(typeof(OrgUserSearchElement))]
    [KnownType(typeof(OrgTeamSearchElement))]
    [KnownType(typeof(TextAreaElement))]
    [KnownType(typeof(TextEntryElement))]
    [KnownType(typeof(PhotoElement))]
    [KnownType(typeof(CheckboxElement))]
    [KnownType(typeof(SingleOptionElement))]
    [KnownType(typeof(FileElement))]
    [KnownType(typeof(VideoElement))]
    public abstract class FormElement
    {
        /// <summary>
        /// Written under the JSON name "Type". Order -2 puts it ahead of properties with no
        /// explicit order, which Newtonsoft treats as -1, so the type comes first in each element
        /// object.
        /// </summary>
        [JsonProperty("Type", Order = -2)]
        public abstract FormElementType ElementType { get; }
        public string Title { get; set; }
        public int Id { get; set; }
        [JsonProperty("Validation")]
        public IEnumerable<FormValidation> ValidationList { get; set; }
        public string Placeholder { get; set; }
        public IEnumerable<Rule> Rules { get; set; }
        /// <summary>
        /// Get-only, so the value can only come from the constructor argument.
        /// </summary>
        public object DefaultValue { get; }

        protected FormElement(
            int id,
            string title,
            string placeholder,
            object defaultValue,
            IEnumerable<FormValidation> validationList,
            IEnumerable<Rule> rules)
        {
            this.Title = title;
            this.Id = id;
            this.Placeholder = placeholder;
            this.DefaultValue = defaultValue;
            this.ValidationList = validationList;
            this.Rules = rules;
        }

    }
}
