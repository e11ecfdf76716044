/*
 * Exposes one Java class to .NET through JNI: a public constructor and two static methods that
 * return an int and a bool. One static JniPeerMembers cache, keyed by the Java class name,
 * resolves that class and finds each method by its name plus JNI signature. Each static call packs
 * its argument into a stack-allocated array, calls the Java method and returns the raw result
 * unchanged. Both methods take and give plain ints and bools, so no JNI references have to be
 * released.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Google {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.google']/class[@name='GooglePlayServicesUtilWrapper']"
	[global::Android.Runtime.Register ("com/elnonix/google/GooglePlayServicesUtilWrapper", DoNotGenerateAcw=true)]
	public class GooglePlayServicesUtilWrapper : global::Java.Lang.Object {
		/// <summary>
		/// Every lookup in this class goes through this cache, so the registered name must match
		/// the Java class exactly or method resolution fails.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/elnonix/google/GooglePlayServicesUtilWrapper", typeof (GooglePlayServicesUtilWrapper));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the base class the Java class and managed type this binding corresponds to, so a
		/// managed subclass can be told apart from this exact type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer states whether this peer takes over
		/// the passed reference.
		/// </summary>
		protected GooglePlayServicesUtilWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.google']/class[@name='GooglePlayServicesUtilWrapper']/constructor[@name='GooglePlayServicesUtilWrapper' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe GooglePlayServicesUtilWrapper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass constructor may already have created and set the Java object, and
			// returning here stops a second one from being created.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniObjectReference o;
			// GetType() is passed so a managed subclass is created as its own Java type rather
			// than as this base class.
			o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is attached before the Java constructor finishes, so callbacks made
			// during construction can reach this peer.
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.google']/class[@name='GooglePlayServicesUtilWrapper']/method[@name='isGooglePlayServicesAvailable' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("isGooglePlayServicesAvailable", "(Landroid/content/Context;)I", "")]
		public static unsafe int IsGooglePlayServicesAvailable (global::Android.Content.Context? context)
		{
			const string __id = "isGooglePlayServicesAvailable.(Landroid/content/Context;)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is sent to Java as a null reference (IntPtr.Zero); how that is
			// handled is up to the Java method.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.google']/class[@name='GooglePlayServicesUtilWrapper']/method[@name='isUserRecoverableError' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isUserRecoverableError", "(I)Z", "")]
		public static unsafe bool IsUserRecoverableError (int errorCode)
		{
			const string __id = "isUserRecoverableError.(I)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The error code goes to Java as a JNI int with no range check here.
			__args [0] = new JniArgumentValue (errorCode);
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			return __rm;
		}

	}
}
