/*
 * Photo upload field on MediaElement that has a caption. It always passes a null default value to
 * the base, and sets the caption after the base constructor has run.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models.FormElements
{
    public class PhotoElement : MediaElement
    {
        public PhotoElement(int id, string title, string placeholder, Caption caption, IEnumerable<FormValidation> validationList, IEnumerable<Rule> rules) : base(id, title, placeholder, null, validationList, rules)
        {
            Caption = caption;
        }

        public Caption Caption { get; set; }

        public override FormElementType ElementType => FormElementType.Photos;
    }
}
