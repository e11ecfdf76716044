using System;
using System.Globalization;

namespace ZendaLio.Portable.Conditional
{
    public class Condition
    {
        public Func<string> ValueAccessor { get; set; }

        public int? ElementId { get; set; }

        public ConditionType ConditionType { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// A null accessor or value counts as an empty string, so both null compares equal.
        /// GreaterThan and LessThan compare numbers by value and other text in ordinal order.
        /// </summary>
        public bool Evaluate()
        {
            var actualValue = ValueAccessor?.Invoke() ?? "";
            var value = Value ?? "";

            if (ConditionType == ConditionType.GreaterThan || ConditionType == ConditionType.LessThan)
            {
                var comparison = double.TryParse(actualValue, NumberStyles.Float, CultureInfo.InvariantCulture, out var actualNumber) &&
                                 double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)
                    ? actualNumber.CompareTo(number)
                    : string.CompareOrdinal(actualValue, value);
                return ConditionType == ConditionType.GreaterThan ? comparison > 0 : comparison < 0;
            }

            return ConditionType == ConditionType.NotEqual ? actualValue?.Equals(value) != true  : actualValue?.Equals(value) ?? false;
        }
    }
}
