/*
 * Binds a Java object that converts to and from the ElnoNix JSON types. Static factories build one
 * mutation from a JsonValue, or a list of them from a JsonList, and ToJsonValue turns an instance
 * back into JSON. The only constructor here is the protected one that wraps a handle. Managed
 * instances therefore come from those factories or from Java. ToJsonValue has a connector and an
 * n_ callback, so a managed override can answer Java calls.
 */
using Android.Runtime;
using System;
using System.Collections.Generic;
using ElnoNix.Json;

namespace ElnoNix.Push
{
	[global::Android.Runtime.Register ("com/elnonix/push/TagGroupsMutation", DoNotGenerateAcw=true)]
	public class TagGroupsMutation : global::Java.Lang.Object, global::ElnoNix.Json.IJsonSerializable {
		/// <summary>
		/// Filled by JNIEnv.FindClass the first time class_ref is read.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/push/TagGroupsMutation", ref java_class_handle);
			}
		}

		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TagGroupsMutation); }
		}

		/// <summary>
		/// Wraps an existing Java reference. The transfer value says whether this object takes
		/// ownership.
		/// </summary>
		protected TagGroupsMutation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_fromJsonList_Lcom_elnonix_json_JsonList_;
		[global::Android.Runtime.Register ("fromJsonList", "(Lcom/elnonix/json/JsonList;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::ElnoNix.Push.TagGroupsMutation> FromJsonList (global::ElnoNix.Json.JsonList p0)
		{
			// fromJsonList is static, so its ID comes from GetStaticMethodID and the call targets
			// class_ref rather than an instance.
			if (id_fromJsonList_Lcom_elnonix_json_JsonList_ == IntPtr.Zero)
				id_fromJsonList_Lcom_elnonix_json_JsonList_ = JNIEnv.GetStaticMethodID (class_ref, "fromJsonList", "(Lcom/elnonix/json/JsonList;)Ljava/util/List;");
			// The returned java.util.List is wrapped in a JavaList of TagGroupsMutation, which
			// takes over the local reference.
			global::System.Collections.Generic.IList<global::ElnoNix.Push.TagGroupsMutation> __ret = global::Android.Runtime.JavaList<global::ElnoNix.Push.TagGroupsMutation>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromJsonList_Lcom_elnonix_json_JsonList_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static IntPtr id_fromJsonValue_Lcom_elnonix_json_JsonValue_;
		[global::Android.Runtime.Register ("fromJsonValue", "(Lcom/elnonix/json/JsonValue;)Lcom/elnonix/push/TagGroupsMutation;", "")]
		public static unsafe global::ElnoNix.Push.TagGroupsMutation FromJsonValue (global::ElnoNix.Json.JsonValue p0)
		{
			if (id_fromJsonValue_Lcom_elnonix_json_JsonValue_ == IntPtr.Zero)
				id_fromJsonValue_Lcom_elnonix_json_JsonValue_ = JNIEnv.GetStaticMethodID (class_ref, "fromJsonValue", "(Lcom/elnonix/json/JsonValue;)Lcom/elnonix/push/TagGroupsMutation;");
			// The single Java result is wrapped as a TagGroupsMutation, which takes ownership of
			// the local reference.
			return global::Java.Lang.Object.GetObject<ElnoNix.Push.TagGroupsMutation> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromJsonValue_Lcom_elnonix_json_JsonValue_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_toJsonValue;
#pragma warning disable 0169
		/// <summary>
		/// Connector for ToJsonValue. It creates the delegate over n_ToJsonValue once and caches
		/// it.
		/// </summary>
		static Delegate GetToJsonValueHandler ()
		{
			if (cb_toJsonValue == null)
				cb_toJsonValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToJsonValue);
			return cb_toJsonValue;
		}

		static IntPtr n_ToJsonValue (IntPtr jnienv, IntPtr native__this)
		{
			ElnoNix.Push.TagGroupsMutation __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.TagGroupsMutation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ToJsonValue ());
		}
#pragma warning restore 0169

		static IntPtr id_toJsonValue;
		[global::Android.Runtime.Register ("toJsonValue", "()Lcom/elnonix/json/JsonValue;", "GetToJsonValueHandler")]
		public virtual unsafe global::ElnoNix.Json.JsonValue ToJsonValue ()
		{
			if (id_toJsonValue == IntPtr.Zero)
				id_toJsonValue = JNIEnv.GetMethodID (class_ref, "toJsonValue", "()Lcom/elnonix/json/JsonValue;");
			// For an object of exactly this type, Java's virtual toJsonValue is called. For a
			// subclass, the non-virtual call on ThresholdClass prevents recursion into a managed
			// override, and that ID is looked up on every call.
			if (((object) this).GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<ElnoNix.Json.JsonValue> (JNIEnv.CallObjectMethod  (Handle, id_toJsonValue), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<ElnoNix.Json.JsonValue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toJsonValue", "()Lcom/elnonix/json/JsonValue;")), JniHandleOwnership.TransferLocalRef);
		}
	}
}
