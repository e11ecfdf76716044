/*
 * File upload field built on MediaElement, so it inherits a MaxFileCount default of 1 and a button
 * text; it only sets the element type to Files.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models.FormElements
{
    public class FileElement : MediaElement
    {
        public override FormElementType ElementType => FormElementType.Files;

        public FileElement(int id, string title, string placeholder, object defaultValue, IEnumerable<FormValidation> validationList, IEnumerable<Rule> rules) : base(id, title, placeholder, defaultValue, validationList, rules)
        {
        }
    }
}
