/*
 * Exposes a checkbox form element as a view model. It keeps a nullable boolean in a validatable
 * wrapper, tells listeners when it changes and re-validates after each change. It also turns its
 * state into a CheckboxModel for posting. Change tracking starts only in Init, which replaces
 * Checked and then attaches the handler to the new object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.FormElements.Common;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.FormElements
{
    public class CheckboxViewModel : FormElementBaseViewModel, IFormElementViewModel<CheckboxModel>, IComparableElement, IExpressionViewModel, IBaseViewModel<CheckboxNavParams>
    {
        public event EventHandler<EventArgs>   SelectedOptionChanged;
        public int FormElementId
        {
            get; set;
        }

        public string Text
        {
            get; set;
        }

        public string Placeholder
        {
            get; set;
        }

        public override FormElementType Type => FormElementType.Checkbox;
        
        public ValidatableObject<bool?> Checked { get; set; } = new ValidatableObject<bool?>();

        /// <summary>
        /// Runs on Checked's ValueChanged once Init has attached it. Listeners are notified first
        /// and validation runs after.
        /// </summary>
        private void OnSelectedOptionChanged(object sender, EventArgs args)
        {
            SelectedOptionChanged?.Invoke(this, EventArgs.Empty);
            Validate();
        }

        /// <summary>
        /// An unset (null) value is posted as false, so the model carries only two states.
        /// </summary>
        public CheckboxModel GetModel() => new CheckboxModel()
        {
            Id = FormElementId,
            Checked = Checked?.Value ?? false,
            Type = FormElementType.Checkbox
        };

        /// <summary>
        /// A hidden element always passes. A visible one fails when Checked itself is null.
        /// </summary>
        public bool Validate() => IsVisible ? Checked?.Validate() ?? false : true;

        /// <summary>
        /// Gives "True" or "False" from bool.ToString, or null while the value is unset.
        /// </summary>
        public string GetExpressionValue() => Checked?.Value?.ToString();

        /// <summary>
        /// Gives one expression per rule; a null rule gives a null entry.
        /// </summary>
        public IEnumerable<ConditionalExpression> Expressions => Rules?.Select(x => x?.Expression);

        public void Init(CheckboxNavParams navigationParams)
        {
            // Falls back to a fresh wrapper, so Checked is not null after this line.
            Checked = navigationParams?.CheckedValue ?? new ValidatableObject<bool?>();
            
            // Removing before adding keeps a single subscription if Init runs again with the same
            // object.
            Checked.ValueChanged -= OnSelectedOptionChanged;
            Checked.ValueChanged += OnSelectedOptionChanged;
        }
    }
}
