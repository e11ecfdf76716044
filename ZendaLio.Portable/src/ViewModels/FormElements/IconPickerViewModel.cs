/*
 * Drives a dropdown element with three parts: option sets, the current list of options (with an
 * optional placeholder entry first) and the selected option in a validatable wrapper. Setting
 * SelectedIndex picks an option from Options into SelectedItem. The change handler treats the
 * placeholder entry as no selection and then notifies listeners. Init must run first and sets
 * Placeholder before SelectedItem, because the SelectedItem setter builds its rule from the
 * placeholder text. Explicit interface members forward to the typed ones, so the picker also works
 * as a general form element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Interfaces;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.FormElements.Common;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Validation;

namespace ZendaLio.Portable.ViewModels.FormElements
{
    public sealed class IconPickerViewModel : FormElementBaseViewModel, IFormElementViewModel<IconPickerModel>, IComparableElement, IExpressionViewModel, IFormElementViewModel<IFormElementModel>, IOptionableViewModel, IBaseViewModel<IconPickerNavParams>
    {
        private readonly ILocalisationStore _localisationStore;
        
        public IconPickerViewModel(ILocalisationStore localisationStore)
        {
            _localisationStore = localisationStore;
        }

        public event EventHandler<EventArgs>   SelectedOptionChanged;
        public int FormElementId
        {
            get; set;
        }

        public override FormElementType Type => FormElementType.Dropdown;

        public IEnumerable<OptionSet> OptionSetList => OptionSets;

        /// <summary>
        /// Forwards to the typed GetModel so the picker can be used through the general form
        /// element interface.
        /// </summary>
        IFormElementModel IFormElementViewModel<IFormElementModel>.GetModel()
        {
            return GetModel();
        }

        private RegexNotMatchRule<Option> _notMatchRule;

        private string _placeholder;

        private ValidatableObject<Option> _selectedItem = new ValidatableObject<Option>();
        public ValidatableObject<Option> SelectedItem
        {
            get => _selectedItem;
            // Only when the assigned wrapper has no value yet does it receive a rule that rejects
            // the placeholder text. For a placeholder "Select" the pattern is "^Select$". The
            // message is the wrapper's own Error, or the localised please-select text when Error
            // is null. A wrapper that already holds a value gets no rule.
            private set
            {
                _selectedItem = value;
                
                if (_selectedItem != null && _selectedItem.Value == null)
                {
                    _notMatchRule = new RegexNotMatchRule<Option>($"^{_placeholder}$")
                    {
                        ValidationMessage = _selectedItem?.Error ?? _localisationStore.Get(Errors.PleaseSelectAnOptionFromTheList)
                    };
                    _selectedItem.Validations.Add(_notMatchRule);
                }
            }
        }
        
        private RangeObservableCollection<OptionSet> _optionSets = new RangeObservableCollection<OptionSet>();
        public  RangeObservableCollection<OptionSet> OptionSets
        {
            get => _optionSets;
            set
            {
                // Replacing the option sets clears the current selection.
                SetProperty(ref _optionSets, value);
                
                if (SelectedItem != null)
                    SelectedItem.Value = null;
            }
        }
        
        private RangeObservableCollection<Option> _options = new RangeObservableCollection<Option>();
        public  RangeObservableCollection<Option> Options
        {
            get => _options;
            set
            {
                // When a placeholder is set and the new list is not empty and lacks an option with
                // that label, a placeholder option with a null Value is inserted at index 0. For
                // example, A and B with placeholder "Choose" become Choose, A, B, so every real
                // option moves up one index. An empty list stays empty.
                SetProperty(ref _options, value);

                if (!string.IsNullOrEmpty(_placeholder) && _options != null)
                {
                    if (_options.Count > 0 && _options.All(x => x.Label != _placeholder))
                        _options.Insert(0, new Option { Label = _placeholder, Value = null });
                }
            }
        }
        
        string IExpressionViewModel.GetExpressionValue()
        {
            return GetExpressionValue();
        }

        /// <summary>
        /// Builds the expression list from every option set first, then appends the expressions of
        /// any rules.
        /// </summary>
        IEnumerable<ConditionalExpression> IComparableElement.Expressions
        {
            get
            {
                var list = OptionSets.Select(x => x.ConditionalExpression).ToList();
                
                if (Rules?.Any() ?? false)
                    list.AddRange(Rules.Select(x => x.Expression));

                return list;
            }
        }

        public string Placeholder
        {
            get => _placeholder;
            set => SetProperty(ref _placeholder, value);
        }

        private int _selectedIndex = -1;
        public  int SelectedIndex
        {
            get => _selectedIndex;
            // The index is stored even when it is out of range. ElementAtOrDefault yields null for
            // -1 or an index past the end, which leaves the selection unchanged.
            // SelectedItem.Value is assigned only when the option exists and differs from the
            // current one. Validation runs for any index of 0 or more, so the initial -1 does not
            // trigger it.
            set
            {
                _selectedIndex = value;

                if (SelectedItem != null)
                {
                    var option = Options.ElementAtOrDefault(value);
                    
                    if (option != SelectedItem?.Value && option != null)
                    {
                        SelectedItem.Value = Options.ElementAtOrDefault(value);
                    }
                }

                if (value >= 0)
                    SelectedItem?.Validate();
            }
        }

        /// <summary>
        /// Copies the set's options into a new collection and goes through the Options setter, so
        /// the placeholder entry is added there.
        /// </summary>
        public void SetOptionSet(OptionSet optionSet)
        {
            Options = new RangeObservableCollection<Option>(optionSet.Options);
        }

        public bool Validate() => IsVisible ? SelectedItem?.Validate() ?? false : true;

        /// <summary>
        /// Uses the option's Value, not its label. The placeholder option has a null Value, so it
        /// gives null.
        /// </summary>
        private string GetExpressionValue() => SelectedItem?.Value?.Value?.ToString();

        public IconPickerModel GetModel() => new IconPickerModel()
        {
            Option = SelectedItem?.Value,
            Id = FormElementId,
            Value = SelectedItem?.Value?.Value,
            Type = FormElementType.Dropdown
        };

        /// <summary>
        /// Choosing the placeholder entry resets the selection to null. If that reset raises
        /// ValueChanged again, the re-entered call finds a null label and goes no further.
        /// Listeners are notified afterwards.
        /// </summary>
        private void OnSelectedOptionChanged(object sender, EventArgs args)
        {
            if (!string.IsNullOrEmpty(SelectedItem?.Value?.Label) && SelectedItem.Value.Label == _placeholder)
            {
                SelectedItem.Value = null;
            }
            
            SelectedOptionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Init(IconPickerNavParams navigationParams)
        {
            // Must come before the SelectedItem assignment, because that setter reads _placeholder
            // to build its rule.
            Placeholder = navigationParams.Placeholder;
            SelectedItem = navigationParams.SelectedItem;

            // Without a selected item no change handler is attached.
            if (SelectedItem == null)
                return;

            // Detach before attach so repeated Init leaves a single subscription.
            SelectedItem.ValueChanged -= OnSelectedOptionChanged;
            SelectedItem.ValueChanged += OnSelectedOptionChanged;
        }
    }
}
