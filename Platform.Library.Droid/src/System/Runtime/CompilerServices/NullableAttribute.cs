namespace System.Runtime.CompilerServices
{
    /// <summary>
    ///     Indicates that the specified member is nullable.
    /// </summary>
    /// <seealso cref="System.Attribute" />
    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Event |
        AttributeTargets.Field |
        AttributeTargets.GenericParameter |
        AttributeTargets.Parameter |
        AttributeTargets.Property |
        AttributeTargets.ReturnValue,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>
        ///     The nullable flags.
        /// </summary>
        public readonly byte[] NullableFlags;

        /// <summary>
        ///     Initializes a new instance of the <see cref="NullableAttribute"/> class.
        /// </summary>
        /// <param name="value">The flag value.</param>
        public NullableAttribute(byte value)
        {
            // The single flag is wrapped in a one-element array, so readers always see
            // NullableFlags as an array.
            NullableFlags = new[] {value};
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="NullableAttribute"/> class.
        /// </summary>
        /// <param name="value">The flag values.</param>
        public NullableAttribute(byte[] value)
        {
            // The caller's array reference is stored as given, so later changes to that array show
            // through NullableFlags.
            NullableFlags = value;
        }
    }
}
