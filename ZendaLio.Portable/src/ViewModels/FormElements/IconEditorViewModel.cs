/*
 * Backs a multi-line text element that reports itself as Textarea. The text sits in a validatable
 * string wrapper that Init replaces and subscribes to. Each change re-validates when the text is
 * not null, then notifies listeners. The text goes into an IconEditorModel for posting and, when
 * not empty, serves as the value for conditional expressions.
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
    public class IconEditorViewModel : FormElementBaseViewModel, IFormElementViewModel<IconEditorModel>, IComparableElement, IExpressionViewModel, IBaseViewModel<IconEditorNavParams>
    {
        public event EventHandler<EventArgs>   SelectedOptionChanged;

        public int FormElementId
        {
            get; set;
        }

        /// <summary>
        /// GetModel stamps this same Textarea type on the posted model.
        /// </summary>
        public override FormElementType Type => FormElementType.Textarea;

        private ValidatableObject<string> _textValue = new ValidatableObject<string>();
        public  ValidatableObject<string> TextValue
        {
            get => _textValue;
            set => _textValue = value;
        }

        /// <summary>
        /// Setting the text to null skips validation. Listeners are told in every case, after any
        /// validation.
        /// </summary>
        private void OnSelectedValueChanged(object sender, EventArgs args)
        {
            if (TextValue.Value != null)
                Validate();

            SelectedOptionChanged?.Invoke(this, EventArgs.Empty);
        }

        public IconEditorModel GetModel() => new IconEditorModel()
        {
            Id = FormElementId,
            Text = TextValue?.Value,
            Type = FormElementType.Textarea
        };

        /// <summary>
        /// A hidden element always passes. A visible one fails when TextValue is null.
        /// </summary>
        public bool Validate() => IsVisible ? TextValue?.Validate() ?? false : true;

        /// <summary>
        /// Empty text becomes null, so an empty field and an unset one look the same to conditional
        /// expressions.
        /// </summary>
        public string GetExpressionValue() => !string.IsNullOrEmpty(TextValue?.Value) ? TextValue?.Value : null;

        public IEnumerable<ConditionalExpression> Expressions => Rules?.Select(x => x?.Expression);

        public void Init(IconEditorNavParams navigationParams)
        {
            // Uses a new empty wrapper when the parameters, or their TextValue, are null.
            TextValue = navigationParams?.TextValue ?? new ValidatableObject<string>();

            if (TextValue != null)
            {
                // Unsubscribing first keeps one handler when Init is repeated with the same
                // object.
                TextValue.ValueChanged -= OnSelectedValueChanged;
                TextValue.ValueChanged += OnSelectedValueChanged;
            }
        }
    }
}
