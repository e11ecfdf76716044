/*
 * Declares the compiler's nullable-analysis attributes as internal types so code here can annotate
 * null contracts.
 */
namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// Marks a value as not null on exit, even when its type allows null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, Inherited = false)]
    internal sealed class NotNullAttribute : Attribute
    {
        public NotNullAttribute()
        {
        }
    }

    /// <summary>
    /// Not null whenever the argument named by ParameterName is not null; AllowMultiple lets one
    /// target name several parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = true, Inherited = false)]
    internal sealed class NotNullIfNotNullAttribute : Attribute
    {
        public NotNullIfNotNullAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; }
    }
}
