/*
 * Backs a single-choice form element holding the available options, a validatable holder for the
 * chosen option, and a placeholder. Init installs the holder from the navigation parameters and
 * listens for value changes. Each change raises SelectedOptionChanged and revalidates the
 * selection. The chosen option's Value feeds both the submitted model and the conditional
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
    public sealed class SingleOptionViewModel : FormElementBaseViewModel, IFormElementViewModel<SingleOptionModel>, IComparableElement, IExpressionViewModel, IRuleableViewModel, IBaseViewModel<IconPickerNavParams>
    {
        private RangeObservableCollection<Option> _options = new RangeObservableCollection<Option>();

        private ValidatableObject<Option> _selectedItem = new ValidatableObject<Option>();

        private string _placeholder;

        public event EventHandler<EventArgs> SelectedOptionChanged;

        public int FormElementId { get; set; }

        public override FormElementType Type => FormElementType.SingleOption;

        public RangeObservableCollection<Option> Options
        {
            // Assigning null is tolerated: the next read creates and stores an empty collection
            // instead of returning null.
            get { return _options ?? (_options = new RangeObservableCollection<Option>()); }
            set { SetProperty(ref _options, value); }
        }

        public ValidatableObject<Option> SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            private set
            {
                SetProperty(ref _selectedItem, value);
            }
        }

        public string Placeholder
        {
            get
            {
                return _placeholder;
            }
            set
            {
                SetProperty(ref _placeholder, value);
            }
        }

        /// <summary>
        /// Null when Rules is null. A null rule contributes a null entry rather than being skipped.
        /// </summary>
        public IEnumerable<ConditionalExpression>? Expressions => Rules?.Select(x => x?.Expression);

        public string GetExpressionValue() => SelectedItem?.Value?.Value?.ToString();

        /// <summary>
        /// Subscribers run before Validate is called on the holder.
        /// </summary>
        private void OnSelectedOptionChanged(object sender, EventArgs args)
        {
            SelectedOptionChanged?.Invoke(this, EventArgs.Empty);

            SelectedItem?.Validate();
        }

        public SingleOptionModel GetModel() => new SingleOptionModel
        {
            Value = SelectedItem?.Value?.Value,
            Id = FormElementId,
            Type = FormElementType.SingleOption
        };

        /// <summary>
        /// A hidden element always passes. A visible one passes only if the holder validates, and a
        /// missing holder counts as a failure.
        /// </summary>
        public bool Validate() => IsVisible ? SelectedItem?.Validate() ?? false : true;

        public void Init(IconPickerNavParams navigationParams)
        {
            // Without parameters a new empty holder is used. Detaching before attaching keeps a
            // single handler if Init runs again with the same holder.
            var selectedItem = navigationParams?.SelectedItem ?? new ValidatableObject<Option>();
            SelectedItem = selectedItem;

            SelectedItem.ValueChanged -= OnSelectedOptionChanged;
            SelectedItem.ValueChanged += OnSelectedOptionChanged;
        }
    }
}
