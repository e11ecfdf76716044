/*
 * Dropdown form field whose choices come as one or more option sets, each carrying its own
 * conditional expression.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models.FormElements
{
    public class DropdownElement : FormElement
    {
        public override FormElementType ElementType => FormElementType.Dropdown;

        public IEnumerable<OptionSet> OptionSets { get; set; }

        /// <summary>
        /// optionSets is the fourth parameter, ahead of defaultValue; all other arguments go on to
        /// FormElement.
        /// </summary>
        public DropdownElement(int id, string title, string placeholder, IEnumerable<OptionSet> optionSets, object defaultValue, IEnumerable<FormValidation> validationList, IEnumerable<Rule> rules) : base(id, title, placeholder, defaultValue, validationList, rules)
        {
            OptionSets = optionSets;
        }
    }
}
