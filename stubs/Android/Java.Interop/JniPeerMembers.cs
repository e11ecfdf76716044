// Stands in for Java.Interop (JniPeerMembers and its helpers): there is no JVM here, so every
// call returns null, 0 or false and changes nothing.
using System;

namespace Java.Interop {
	public class JniPeerMembers {
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			ManagedPeerType = managedPeerType;
			// This JniType ignores the class name, unlike Java.Interop, which looks the class up
			// through JNI and throws when it is missing.
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods ();
			StaticMethods = new JniStaticMethods ();
			InstanceFields = new JniInstanceFields ();
		}

		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }

		public sealed unsafe class JniInstanceMethods {
			/// <summary>
			/// No Java object is created here, unlike Java.Interop, which makes one through JNI.
			/// </summary>
			public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters) { return default; }
			public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) {}
			public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) {}
			public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return default; }
			public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return false; }
			public int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
			public long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
			public JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return default; }
			public void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) {}
		}

		public sealed unsafe class JniStaticMethods {
			public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) { return default; }
			public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) {}
			public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) { return false; }
			public int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) { return 0; }
		}

		public sealed class JniInstanceFields {
			public bool GetBooleanValue (string encodedMember, IJavaPeerable self) { return false; }
			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) { return default; }
			public void SetValue (string encodedMember, IJavaPeerable self, bool value) {}
			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) {}
		}
	}

	public sealed class JniType {
		public JniType (string classname) {}

		public JniObjectReference PeerReference { get { return default; } }
	}
}
