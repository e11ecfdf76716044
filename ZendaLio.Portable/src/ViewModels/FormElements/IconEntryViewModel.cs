/*
 * Backs a single-line text entry element that reports itself as TextEntry. It is set up from the
 * same navigation parameter type as IconEditorViewModel. The text sits in a validatable wrapper
 * that Init replaces and subscribes to. Each change re-validates non-null text and then notifies
 * listeners. The text goes into an IconEntryModel, and non-empty text is exposed to conditional
 * expressions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.FormElements.Common;
using ZendaLio.Portable.NavParams;

namespace ZendaLio.Portable.ViewModels.FormElements
{
    public class IconEntryViewModel : FormElementBaseViewModel, IFormElementViewModel<IconEntryModel>, IComparableElement, IExpressionViewModel, IBaseViewModel<IconEditorNavParams>
    {
        public event EventHandler<EventArgs>   SelectedOptionChanged;

        public int FormElementId
        {
            get; set;
        }

        public override FormElementType Type => FormElementType.TextEntry;

        private ValidatableObject<string> _textValue = new ValidatableObject<string>();
        public  ValidatableObject<string> TextValue
        {
            get => _textValue;
            set => _textValue = value;
        }

        /// <summary>
        /// A null value is not validated. Listeners are notified in every case, after any
        /// validation.
        /// </summary>
        private void OnSelectedTextChanged(object sender, EventArgs args)
        {
            if (TextValue.Value != null)
                Validate();

            SelectedOptionChanged?.Invoke(this, EventArgs.Empty);
        }

        public IconEntryModel GetModel() => new IconEntryModel()
        {
            Id = FormElementId,
            Text = TextValue?.Value,
            Type = FormElementType.TextEntry
        };

        /// <summary>
        /// A hidden entry always passes. A visible one fails when TextValue is null.
        /// </summary>
        public bool Validate() => IsVisible ? TextValue?.Validate() ?? false : true;

        /// <summary>
        /// Returns null for empty text, so a blank entry counts as unset in expressions.
        /// </summary>
        public string GetExpressionValue() => !string.IsNullOrEmpty(TextValue?.Value) ? TextValue?.Value : null;

        public IEnumerable<ConditionalExpression> Expressions => Rules?.Select(x => x?.Expression);

        public void Init(IconEditorNavParams navigationParams)
        {
            // The fallback wrapper ensures TextValue is not null before the handler is attached.
            TextValue = navigationParams?.TextValue ?? new ValidatableObject<string>();

            // Detach then attach, so repeating Init does not add a second handler.
            TextValue.ValueChanged -= OnSelectedTextChanged;
            TextValue.ValueChanged += OnSelectedTextChanged;
        }
    }
}
