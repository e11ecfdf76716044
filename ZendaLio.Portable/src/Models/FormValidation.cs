/*
 * Abstract base for one validation rule on a form field. It carries the error message, the rule
 * kind and a boxed limit value that is serialised as "value" through the attached converter.
 */
using Newtonsoft.Json;
using ZendaLio.Portable.Serialization;

namespace ZendaLio.Portable.Models
{
    [JsonConverter(typeof(ValidationConverter))]
    public abstract class FormValidation
    {
        public abstract string ErrorMessage { get; set; }
        /// <summary>
        /// Subclasses override this with their own kind; the base returns the enum default.
        /// </summary>
        public virtual ValidationType ValidationType { get; }
        [JsonProperty(PropertyName = "value")]
        public object Value { get; protected set; }

        protected FormValidation(object value)
        {
            Value = value;
        }
    }
}
