/*
 * Checkbox form field that adds nothing to FormElement except reporting the Checkbox element type.
 * Its id, title, placeholder, default value, validations and rules all go straight to the base
 * constructor.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models.FormElements
{
    public class CheckboxElement : FormElement
    {
        public override FormElementType ElementType => FormElementType.Checkbox;
        public CheckboxElement(int id, string title, string placeholder, object defaultValue, IEnumerable<FormValidation> validationList, IEnumerable<Rule> rules) : base(id, title, placeholder, defaultValue, validationList, rules)
        {
        }
    }
}
