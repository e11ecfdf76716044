/*
 * Lets a view model list its option sets and be given one to use.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models
{
    public interface IOptionableViewModel
    {
        IEnumerable<OptionSet> OptionSetList { get; }

        void SetOptionSet (OptionSet optionSet);
    }
}
