using System;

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
        /// </summary>
        public bool Evaluate()
        {
            var actualValue = ValueAccessor?.Invoke() ?? "";
            var value = Value ?? "";

            return ConditionType == ConditionType.NotEqual ? actualValue?.Equals(value) != true  : actualValue?.Equals(value) ?? false;
        }
    }
}
