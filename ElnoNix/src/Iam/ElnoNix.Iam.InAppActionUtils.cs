/*
 * Exposes a Java helper class to C# so its static runActions methods can be called through JNI.
 * Each call first turns its arguments into Java references. All method lookups go through the
 * shared _members table, keyed by the Java class name and the signature string in each __id. The
 * map overloads marshal the dictionary into a temporary local reference and release it once the
 * call returns or throws, while object arguments pass the handle their wrapper already holds. The
 * class is abstract, so InAppActionUtilsInvoker supplies a concrete type for wrapping an existing
 * Java object.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam {

	[global::Android.Runtime.RegisterAttribute ("com/elnonix/iam/InAppActionUtils", DoNotGenerateAcw=true)]
	public abstract class InAppActionUtils : global::Java.Lang.Object {
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected InAppActionUtils (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe InAppActionUtils ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is non-zero only if a Java instance was already attached while this object
			// was being built; in that case no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Passing GetType() lets a managed subclass create the matching Java type; SetHandle
			// between the start and finish steps makes this wrapper own the local reference that
			// comes back.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		[global::Android.Runtime.Register ("runActions", "(Lcom/elnonix/iam/ButtonInfo;)V", "")]
		public static unsafe void RunActions (global::ElnoNix.Iam.ButtonInfo buttonInfo)
		{
			const string __id = "runActions.(Lcom/elnonix/iam/ButtonInfo;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null buttonInfo is sent to Java as a null reference (IntPtr.Zero) and is not
			// rejected on the C# side.
			__args [0] = new JniArgumentValue ((buttonInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) buttonInfo).Handle);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		[global::Android.Runtime.Register ("runActions", "(Ljava/util/Map;)V", "")]
		public static unsafe void RunActions (global::System.Collections.Generic.IDictionary<string, global::ElnoNix.Json.JsonValue> actionsMap)
		{
			const string __id = "runActions.(Ljava/util/Map;)V";
			// The dictionary becomes a new local JNI reference to a Java map, and this method owns
			// that reference.
			IntPtr native_actionsMap = global::Android.Runtime.JavaDictionary<string, global::ElnoNix.Json.JsonValue>.ToLocalJniHandle (actionsMap);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_actionsMap);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Deleting the reference in finally frees it even when the Java method throws, so
				// repeated calls do not fill the local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_actionsMap);
			}
		}

		[global::Android.Runtime.Register ("runActions", "(Ljava/util/Map;Lcom/elnonix/actions/ActionRunRequestFactory;)V", "")]
		public static unsafe void RunActions (global::System.Collections.Generic.IDictionary<string, global::ElnoNix.Json.JsonValue> actionsMap, global::ElnoNix.Actions.ActionRunRequestFactory requestFactory)
		{
			const string __id = "runActions.(Ljava/util/Map;Lcom/elnonix/actions/ActionRunRequestFactory;)V";
			IntPtr native_actionsMap = global::Android.Runtime.JavaDictionary<string, global::ElnoNix.Json.JsonValue>.ToLocalJniHandle (actionsMap);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_actionsMap);
				// A null requestFactory becomes a Java null. Only the map reference is deleted
				// afterwards, because the factory handle still belongs to its wrapper.
				__args [1] = new JniArgumentValue ((requestFactory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) requestFactory).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_actionsMap);
			}
		}

		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/elnonix/iam/InAppActionUtils", typeof (InAppActionUtils));
	}
	
	[global::Android.Runtime.Register ("com/elnonix/iam/InAppActionUtils", DoNotGenerateAcw=true)]
	internal class InAppActionUtilsInvoker : InAppActionUtils {
		public InAppActionUtilsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/InAppActionUtils", typeof (InAppActionUtilsInvoker));
	}
}
