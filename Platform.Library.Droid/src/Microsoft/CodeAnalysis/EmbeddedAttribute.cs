namespace Microsoft.CodeAnalysis
{
    using System;

    /// <summary>
    ///     Indicates that the specified member is embedded.
    /// </summary>
    /// <seealso cref="System.Attribute" />
    internal sealed class EmbeddedAttribute : Attribute
    {
    }
}
