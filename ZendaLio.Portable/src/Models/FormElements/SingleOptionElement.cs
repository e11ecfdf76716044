/*
 * Single-choice field that holds an array of options. The base gets a null placeholder and the
 * default option id as the default value, which stays null when no default is given.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models.FormElements
{
    public sealed class SingleOptionElement : FormElement
    {
        public override FormElementType ElementType => FormElementType.SingleOption;

        public Option[] Options { get; set; }

        public SingleOptionElement(int id, string title, Option[] options, int? defaultOptionId, IEnumerable<FormValidation> validationList, IEnumerable<Rule> rules) : base(id, title, null, defaultOptionId, validationList, rules)
        {
            Options = options;
        }
    }
}
