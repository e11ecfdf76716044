/*
 * Abstract base for the photo, video and file fields. It declares ElementType abstract again so
 * that each subclass must name its own type.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models.FormElements
{
    public abstract class MediaElement : FormElement
    {
        public abstract override FormElementType ElementType { get; }

        /// <summary>
        /// Starts at 1 unless set after construction.
        /// </summary>
        public int MaxFileCount { get; set; } = 1;

        protected MediaElement(int id, string title, string placeholder, object defaultValue, IEnumerable<FormValidation> validationList, IEnumerable<Rule> rules) : base(id, title, placeholder, defaultValue, validationList, rules)
        {
        }

        public string ButtonText { get; set; }
    }
}
