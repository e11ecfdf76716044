using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// A validation rule marking a form field as required, with a fixed validation type and an
    /// overridable error message.
    /// </summary>
    public class RequiredValidation : FormValidation
    {
        public override ValidationType ValidationType
        {
            get { return ValidationType.Required; }
        }

        public bool IsRequired { get; set; }

        public override string ErrorMessage { get; set; }

        /// <summary>
        /// Defaults to true, and hands the same flag to the base constructor as well as storing it
        /// in IsRequired.
        /// </summary>
        public RequiredValidation(bool isRequired = true)
            : base(isRequired)
        {
            IsRequired = isRequired;
        }
    }
}
