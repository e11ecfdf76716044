using System.Text.RegularExpressions;
using ZendaLio.Portable.Interfaces;

namespace ZendaLio.Portable.Validation
{
    /// <summary>
    ///  This verifies that the value does not match the Regex provided
    ///
    /// NOTE: A NULL value only passes when the pattern is the empty-or-null pattern (^$).
    /// 
    /// </summary>
    public class RegexNotMatchRule<T> : IValidationRule<T>
    {
        private readonly string _pattern;
        
        public string ValidationMessage { get; set; }
        
        /// <summary>
        /// A null value passes only for the exact pattern "^$". Otherwise the value fails if the
        /// pattern matches anywhere in its text, unless the pattern is anchored.
        /// </summary>
        public bool Check(T value)
        {
            if (@value == null)
            {
                return _pattern == "^$";
            }

            var sValue = value?.ToString();

            // A new Regex is built on every call, with default options.
            var regex = new Regex(_pattern);

            return !regex.Match(sValue).Success;
        }

        public RegexNotMatchRule(string pattern)
        {
            _pattern = pattern;
        }
    }
}
