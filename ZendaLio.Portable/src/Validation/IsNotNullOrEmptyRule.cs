using System.Collections;
using System.Collections.Generic;
using ZendaLio.Portable.Interfaces;

namespace ZendaLio.Portable.Validation
{
    /// <summary>
    ///
    /// If this value is required (otherwise it always passes)
    /// This rule will check that is not null or empty.
    /// This works on all types, including primitives, collections.
    /// It does some basic checks to see what type it is an checks appropriately.
    /// </summary>
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        /// <summary>
        /// This tells the validation to run this check or not.
        /// This is useful and will be based on setting a property to be required or not (usually using a marker interface) 
        /// </summary>
        public bool Required { get; set; }
        
        public bool Check(T value)
        {
            if (Required == false)
                return true;

            if (@value == null)
                return false;
            
            // Any IList, including arrays, must have at least one item. Collections that are not
            // IList fall through to the ToString checks.
            if (value is IList list)
            {
                return list?.Count > 0;
            }
            else if (bool.TryParse(value?.ToString(), out bool boolResult) == true)
            {
                return boolResult;
            }
            else
            {
                // Text that is empty or whitespace only fails.
                return !string.IsNullOrWhiteSpace(value?.ToString());
            }
        }
    }
}
