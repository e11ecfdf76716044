/*
 * Maps the Java nested interface TagGroupManager$RequestTagsCallback to the managed
 * IRequestTagsCallback, whose only member, Tags, yields a map of string keys to string
 * collections. When a Java object implementing the interface reaches managed code, the runtime
 * wraps it in IRequestTagsCallbackInvoker. The invoker checks the object's type, holds a global
 * reference to its runtime class and calls getTags through a method ID it looks up on first use.
 * When a managed class implements the interface, Java calls back through the static n_GetTags
 * handler named in the Register attribute.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Elnonix.Iam.Tags {

	public partial class TagGroupManager {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.iam.tags']/interface[@name='TagGroupManager.RequestTagsCallback']"
		[global::Android.Runtime.Register ("com/elnonix/iam/tags/TagGroupManager$RequestTagsCallback", "", "Com.Elnonix.Iam.Tags.TagGroupManager/IRequestTagsCallbackInvoker")]
		public partial interface IRequestTagsCallback : IJavaObject, IDisposable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.iam.tags']/interface[@name='TagGroupManager.RequestTagsCallback']/method[@name='getTags' and count(parameter)=0]"
			global::System.Collections.Generic.IDictionary<string, System.Collections.Generic.ICollection<string>> Tags {
				// The handler string names the method and also the type and assembly that provide
				// it, since the interface itself holds no code.
				[Register ("getTags", "()Ljava/util/Map;", "GetGetTagsHandler:Com.Elnonix.Iam.Tags.TagGroupManager/IRequestTagsCallbackInvoker, AirshipBindings.Core")]
				get;
			}

		}

		[global::Android.Runtime.Register ("com/elnonix/iam/tags/TagGroupManager$RequestTagsCallback", DoNotGenerateAcw=true)]
		internal partial class IRequestTagsCallbackInvoker : global::Java.Lang.Object, global::Com.Elnonix.Iam.Tags.TagGroupManager.IRequestTagsCallback {

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			IntPtr class_ref;
			IntPtr id_getTags;

			public static Com.Elnonix.Iam.Tags.TagGroupManager.IRequestTagsCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager.IRequestTagsCallback> (handle, transfer);
			}

			/// <summary>
			/// Rejects handles whose Java object does not implement the interface before the base
			/// constructor stores them; the message names the actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.iam.tags.TagGroupManager.RequestTagsCallback"));
				return handle;
			}

			/// <summary>
			/// Frees the class global reference and zeroes it, so a second Dispose does not delete
			/// it again; the base class then releases the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Takes the object's own runtime class rather than the interface class. It keeps that
			/// class as a global reference because the local one is invalid once this call returns.
			/// </summary>
			public IRequestTagsCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

#pragma warning disable 0169
			static Delegate cb_getTags;
#pragma warning restore 0169

			static Delegate GetGetTagsHandler ()
			{
				if (cb_getTags == null)
					cb_getTags = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTags);
				return cb_getTags;
			}

			/// <summary>
			/// Called from Java on a managed implementation: finds the peer, reads Tags and returns
			/// a new local Java Map reference.
			/// </summary>
			static IntPtr n_GetTags (IntPtr jnienv, IntPtr native__this)
			{
				return global::Android.Runtime.JavaDictionary<string, System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager.IRequestTagsCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Tags);
			}

			public System.Collections.Generic.IDictionary<string, System.Collections.Generic.ICollection<string>> Tags {
				get {
					// The method ID is resolved once per invoker instance, on first use, and
					// reused afterwards.
					if (id_getTags == IntPtr.Zero)
						id_getTags = JNIEnv.GetMethodID (class_ref, "getTags", "()Ljava/util/Map;");
					// The local reference from the Java result is handed to the managed dictionary
					// wrapper.
					return global::Android.Runtime.JavaDictionary<string, System.Collections.Generic.ICollection<string>>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getTags), JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/elnonix/iam/tags/TagGroupManager$RequestTagsCallback", typeof (IRequestTagsCallbackInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the instance's runtime class, not the interface class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

		}
	}
}
