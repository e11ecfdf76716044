/*
 * Binds com/elnonix/json/JsonValue as an opaque peer. Its only members are the per-type JNI lookup
 * and the constructor the runtime uses to wrap a Java reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Json {
	[global::Android.Runtime.Register ("com/elnonix/json/JsonValue", DoNotGenerateAcw=true)]
	public class JsonValue : global::Java.Lang.Object {
		/// <summary>
		/// Ties this managed type to the Java class name used for every JNI lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/json/JsonValue", typeof (JsonValue));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected JsonValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
