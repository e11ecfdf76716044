/*
 * Shared base for form element view models. It holds whether the element is visible, whether it is
 * enabled and whether it takes part in posting, plus its list of rules. Visibility and enabled
 * state raise change notifications through SetProperty.
 */
using ZendaLio.Portable.Models;
using System.Collections.Generic;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.ViewModels.FormElements
{
    public abstract class FormElementBaseViewModel : BaseViewModel, IRuleableViewModel
    {
        private bool _isVisible = true;

        private bool _isEnabled = true;

        public abstract FormElementType Type
        {
            get;
        }

        /// <summary>
        /// Also sets post participation. The later of ShowOrHide and EnableOrDisable decides it:
        /// hiding and then enabling leaves the element hidden but still posted.
        /// </summary>
        public void ShowOrHide(bool mustShow)
        {
            IsVisible = ShouldParticipateInPost = mustShow;
        }

        public void EnableOrDisable(bool mustEnable)
        {
            IsEnabled = ShouldParticipateInPost = mustEnable;
        }

        public bool ShouldParticipateInPost
        {
            get; set;
        } = true;

        private IList<Rule> _rules;

        public IList<Rule> Rules
        {
            // Created on first read. A null assignment is replaced by a new empty list on the next
            // read, so the getter does not return null.
            get => _rules ?? (_rules = new List<Rule>());
            set => _rules = value;
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }
    }
}
