/*
 * Form field of type OrgUserSearch that carries a department string. The constructor takes
 * department second, after id, and passes every other argument to FormElement.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models.FormElements
{
    public class OrgUserSearchElement : FormElement
    {
        public override FormElementType ElementType => FormElementType.OrgUserSearch;

        public string Department { get; set; }

        public OrgUserSearchElement(int id, string department, string title, string placeholder, object defaultValue, IEnumerable<FormValidation> validationList, IEnumerable<Rule> rules) : base(id, title, placeholder, defaultValue, validationList, rules)
        {
            Department = department;
        }
    }
}
