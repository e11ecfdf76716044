/*
 * Form field of type Textarea that only fixes its element type. Its default value is typed as a
 * string, and all arguments pass unchanged to FormElement.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models.FormElements
{
    public class TextAreaElement: FormElement
    {
        public override FormElementType ElementType => FormElementType.Textarea;

        public TextAreaElement(int id, string title, string placeholder, string defaultValue, IEnumerable<FormValidation> validationList, IEnumerable<Rule> rules) : base(id, title, placeholder, defaultValue, validationList, rules)
        {
        }
    }
}
