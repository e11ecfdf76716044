/*
 * Wraps a value of T with a list of validation rules and exposes the outcome as bindable
 * properties. Rules come either from the constructor's empty list or from FromValidation, which
 * maps form validation descriptions through Map. Validate checks Value against each rule and
 * stores the failed messages in Errors. The Errors setter copies the first message into Error, and
 * Validate then sets IsValid. Setting Value raises ValueChanged but does not validate.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using ZendaLio.Portable.Interfaces;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.Validation;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Portable.Models
{
    public class ValidatableObject<T> : BaseViewModel,
        IValidity
    {
        private List<IValidationRule<T>> _validations;
        private List<string> _errors;

        public List<IValidationRule<T>> Validations => _validations;

        /// <summary>
        /// The setter keeps Error equal to the first message, or null when the list is empty or
        /// null.
        /// </summary>
        public List<string> Errors
        {
            get => _errors;
            private set
            {
                SetProperty(ref _errors, value);

                if (value != null)
                {
                    Error = value.FirstOrDefault();
                }
                else
                {
                    Error = null;
                }
            }
        }

        /// <summary>
        /// Unknown validation types give null, and Validate skips null rules. A Required entry that
        /// is not a RequiredValidation gives a rule with Required false and no message. A missing
        /// size becomes 0. A Value that is not a string sequence leaves AcceptedFileExtensions
        /// null.
        /// </summary>
        private static IValidationRule<T> Map(FormValidation formValidation)
        {
            switch (formValidation.ValidationType)
            {
                case ValidationType.Required:
                    var required = formValidation as RequiredValidation;

                    return new IsNotNullOrEmptyRule<T>
                    {
                        Required = required?.IsRequired == true,
                        ValidationMessage = required?.ErrorMessage
                    };

                case ValidationType.MaxFileSize:
                    var maxFile = formValidation as MaxFileSizeValidation;

                    return new FilePhotoMaxFileSizeValidationRule<T>
                    {
                        MaxFileSize = (long)(maxFile?.Value ?? 0L),
                        ValidationMessage = formValidation.ErrorMessage
                    };

                case ValidationType.AcceptedFileType:
                    var acceptedFiles = formValidation as AcceptedFileTypeValidation;

                    return new FilePhotoExtensionValidationRule<T>  
                    {
                        ValidationMessage = formValidation.ErrorMessage,
                        AcceptedFileExtensions = (
                            acceptedFiles?.Value as IEnumerable<string>)?.Distinct()
                    };

                default:
                    return null;
            }
        }

        /// <summary>
        /// A null collection leaves Validations null, so Validate then yields null Errors and
        /// IsValid true.
        /// </summary>
        public static ValidatableObject<T> FromValidation(ICollection<FormValidation> formValidation) => new ValidatableObject<T>
        {
            _validations = formValidation == null ? null : 
                new List<IValidationRule<T>>(
                    formValidation.Select(Map)
                )
        };

        public ValidatableObject()
        {
            _isValid = true;
            _errors = new List<string>();
            _validations = new List<IValidationRule<T>>();
        }

        T _value;
        public event EventHandler<EventArgs> ValueChanged;
        public T Value
        {
            get
            {
                // For bool? with no stored value, the getter returns what AsBool gives for a null
                // string instead of null.
                if (this is ValidatableObject<bool?> boolValue &&
                    boolValue._value == null)
                {
                    return (T)(object)ZendaLio.Portable.Extensions.GenericExtensions.AsBool((string)null);
                } 
                return _value;
            }
            set
            {
                SetProperty(ref _value, value);
                // Raised on every assignment, whatever SetProperty decided.
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        bool _isValid;
        public bool IsValid
        {
            get => _isValid;
            set => SetProperty(ref _isValid, value);
        }

        string _error;
        public string Error
        {
            get => _error;
            set => SetProperty(ref _error, value);
        }

        public bool Validate()
        {
            // Clearing first empties the previous list for anyone still holding it, before a new
            // list replaces it.
            Errors?.Clear();

            Errors = Validations?
                .Where(v => v != null && !v.Check(Value))
                .Select(v => v.ValidationMessage)
                .ToList();

            // Example: two rules, one failing with message M, give Errors [M], Error M and IsValid
            // false.
            IsValid = Errors?.Any() != true;

            return IsValid;
        }
    }
}
