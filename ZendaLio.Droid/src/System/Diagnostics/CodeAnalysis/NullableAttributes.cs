/*
 * Declares the NotNull and NotNullIfNotNull nullable-analysis attributes internally, so code in
 * this assembly can use these annotations; NotNullIfNotNull records which parameter's nullness the
 * annotated target follows.
 */
namespace System.Diagnostics.CodeAnalysis {
    [AttributeUsage( AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, Inherited = false )]
    internal sealed class NotNullAttribute : Attribute {
    }

    [AttributeUsage( AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = true, Inherited = false )]
    internal sealed class NotNullIfNotNullAttribute : Attribute {
        public NotNullIfNotNullAttribute( string parameterName ) {
            ParameterName = parameterName;
        }

        public string ParameterName { get; }
    }
}
