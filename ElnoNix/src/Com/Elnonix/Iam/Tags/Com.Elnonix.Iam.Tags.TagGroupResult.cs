/*
 * Wraps the Java TagGroupResult object, which pairs a success flag with a map of tag groups. Both
 * properties read and write the Java fields success and tagGroups directly through JNI field
 * access on every use. Instances come either from Java, for example as the return of
 * TagGroupManager.GetTags, through the protected handle constructor, or from the public
 * constructor, which creates the Java object with the given flag and map.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Elnonix.Iam.Tags {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.iam.tags']/class[@name='TagGroupResult']"
	[global::Android.Runtime.Register ("com/elnonix/iam/tags/TagGroupResult", DoNotGenerateAcw=true)]
	public partial class TagGroupResult : global::Java.Lang.Object {
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.iam.tags']/class[@name='TagGroupResult']/field[@name='success']"
		[Register ("success")]
		public bool Success {
			// "success.Z" is the field name plus its JNI type, boolean.
			get { return _members.InstanceFields.GetBooleanValue ("success.Z", this); }
			set { _members.InstanceFields.SetValue ("success.Z", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.iam.tags']/class[@name='TagGroupResult']/field[@name='tagGroups']"
		[Register ("tagGroups")]
		public System.Collections.IDictionary TagGroups {
			get {
				// Returns a non-generic dictionary over the Java map; the field read's local
				// reference is handed to the wrapper.
				return global::Android.Runtime.JavaDictionary.FromJniHandle (_members.InstanceFields.GetObjectValue ("tagGroups.Ljava/util/Map;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Converts the value to a Java Map local reference and stores it in the field. The
				// finally deletes that local reference whether or not the store succeeds.
				IntPtr native_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("tagGroups.Ljava/util/Map;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/tags/TagGroupResult", typeof (TagGroupResult));

		internal static new IntPtr class_ref {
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

		protected TagGroupResult (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.iam.tags']/class[@name='TagGroupResult']/constructor[@name='TagGroupResult' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.util.Collection&lt;java.lang.String&gt;&gt;']]"
		[Register (".ctor", "(ZLjava/util/Map;)V", "")]
		public unsafe TagGroupResult (bool p0, System.Collections.Generic.IDictionary<string, System.Collections.Generic.ICollection<string>> p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer is already attached.
			if (Handle != IntPtr.Zero)
				return;

			// The map is converted before the try, so the finally only deletes a reference that
			// exists.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Argument order follows (ZLjava/util/Map;)V: flag first, map second.
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __r = _members.InstanceMethods.StartCreateInstance ("(ZLjava/util/Map;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ZLjava/util/Map;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

	}
}
