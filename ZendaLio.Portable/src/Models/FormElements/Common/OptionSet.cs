/*
 * Groups a list of options with the conditional expression attached to them.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Conditional;

namespace ZendaLio.Portable.Models.FormElements.Common
{
    public class OptionSet
    {
        public IList<Option> Options { get; set; }

        public ConditionalExpression ConditionalExpression { get; set; }
    }
}
