/*
 * Lets rules show, hide, enable or disable a view model and set whether it takes part in the post.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Conditional;

namespace ZendaLio.Portable.Models
{
    public interface IRuleableViewModel
    {
        IList<Rule> Rules { get; set; }
        void ShowOrHide(bool mustShow);
        void EnableOrDisable(bool mustEnable);
        bool ShouldParticipateInPost { get; set; }
    }
}
