/*
 * Internal declarations of the NotNull and NotNullIfNotNull nullability attributes, placed in the
 * namespace where the compiler looks for them, so this assembly can use them in annotations.
 */
using System;

namespace System.Diagnostics.CodeAnalysis
{
    [AttributeUsage(AttributeTargets.Field |
                    AttributeTargets.Parameter |
                    AttributeTargets.Property |
                    AttributeTargets.ReturnValue, Inherited = false)]
    internal sealed class NotNullAttribute : Attribute
    {
        public NotNullAttribute() {}
    }

    [AttributeUsage(AttributeTargets.Parameter |
                    AttributeTargets.Property |
                    AttributeTargets.ReturnValue,
                    AllowMultiple = true, Inherited = false)]
    internal sealed class NotNullIfNotNullAttribute : Attribute
    {
        /// <summary>
        /// parameterName names the parameter whose non-null value implies the annotated member is
        /// non-null. AllowMultiple lets several parameters be listed.
        /// </summary>
        public NotNullIfNotNullAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }
        public string ParameterName { get; }
    }
}
