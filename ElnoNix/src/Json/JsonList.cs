/*
 * Gives managed code a handle type for com/elnonix/json/JsonList without binding any of its Java
 * methods. Instances are created only by wrapping references that Java returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Json {
	[global::Android.Runtime.Register ("com/elnonix/json/JsonList", DoNotGenerateAcw=true)]
	public class JsonList : global::Java.Lang.Object {
		/// <summary>
		/// Built once for the type and shared by every instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/json/JsonList", typeof (JsonList));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected JsonList (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
