namespace System.Runtime.CompilerServices
{
    /// <summary>
    ///     Indicates that the specified member contains a nullable context.
    /// </summary>
    /// <seealso cref="System.Attribute" />
    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Delegate |
        AttributeTargets.Interface |
        AttributeTargets.Method |
        AttributeTargets.Struct,
        AllowMultiple = false,
        Inherited =false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        ///     The nullable context flag.
        /// </summary>
        public readonly byte Flag;

        /// <summary>
        /// Initializes a new instance of the <see cref="NullableContextAttribute" /> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public NullableContextAttribute(byte value)
        {
            // A single byte holds the nullable context for the whole annotated type, method or
            // delegate.
            Flag = value;
        }
    }
}
