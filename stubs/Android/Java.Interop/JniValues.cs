// Stands in for Java.Interop (references, arguments, peers): there is no JVM here, so a
// reference is a bare handle and an argument carries nothing.
using System;

namespace Java.Interop {
	public struct JniObjectReference {
		public JniObjectReference (IntPtr handle) { Handle = handle; }

		public IntPtr Handle { get; }
	}

	public struct JniArgumentValue {
		public JniArgumentValue (IntPtr value) {}
		public JniArgumentValue (bool value) {}
		public JniArgumentValue (int value) {}
		public JniArgumentValue (long value) {}
		public JniArgumentValue (double value) {}
	}

	public interface IJavaPeerable : IDisposable {
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
	public sealed class JavaTypeParametersAttribute : Attribute {
		public JavaTypeParametersAttribute (string [] typeParameters) { TypeParameters = typeParameters; }

		public string [] TypeParameters { get; }
	}
}
