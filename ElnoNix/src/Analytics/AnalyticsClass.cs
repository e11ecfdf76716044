/*
 * Lets C# code drive a Java analytics object through JNI, and lets Java call back into C#
 * subclasses that override its members. Each public property or method looks up a Java method ID
 * on first use, caches it in a static id_ field and calls into the Java instance. The matching
 * static n_ method is the entry point Java uses when the instance is a managed subclass, and its
 * delegate is cached in a cb_ field by the handler named in the Register attribute. Three .NET
 * events share one listener implementor, held weakly, which is registered through
 * AddAnalyticsListener. A nested Builder wraps the Java builder: create it with a Context, chain
 * its setters, then call Build to get an AnalyticsClass.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Analytics {
	/// <summary>
	/// Binds this managed type to the Java class at the given JNI path. DoNotGenerateAcw means no
	/// Java callable wrapper is emitted for it, so the existing Java class is used as is.
	/// </summary>
	[Register ("com/elnonix/analytics/Analytics", DoNotGenerateAcw = true)]
	public class AnalyticsClass : AirshipComponent {

		/// <summary>
		/// A const, so this string is compiled into every caller that uses it, and changing it
		/// means rebuilding those callers.
		/// </summary>
		[Register ("ACTION_SEND")]
		public const string ActionSend = "ACTION_SEND";

		[Register ("ACTION_UPDATE_ADVERTISING_ID")]
		public const string ActionUpdateAdvertisingId = "ACTION_UPDATE_ADVERTISING_ID";

		/// <summary>
		/// A compile-time constant of 10, typed long to match the Register-bound field. Nothing in
		/// this class reads it.
		/// </summary>
		[Register ("SCHEDULE_SEND_DELAY_SECONDS")]
		public const long ScheduleSendDelaySeconds = 10L;

		/// <summary>
		/// Filled by JNIEnv.FindClass through the ref argument in class_ref. It stays IntPtr.Zero
		/// until the first lookup, and later lookups reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Each cb_ field caches the delegate Java invokes for one overridable member; the matching
		/// Get…Handler method builds it on first request. Each id_ field caches the Java method ID
		/// for one member and stays IntPtr.Zero until that member is first used.
		/// </summary>
		static Delegate cb_getAssociatedIdentifiers;
		static IntPtr id_getAssociatedIdentifiers;
		static Delegate cb_isAutoTrackAdvertisingIdEnabled;
		static Delegate cb_setAutoTrackAdvertisingIdEnabled_Z;
		static IntPtr id_isAutoTrackAdvertisingIdEnabled;
		static IntPtr id_setAutoTrackAdvertisingIdEnabled_Z;
		static Delegate cb_getConversionMetadata;
		static Delegate cb_setConversionMetadata_Ljava_lang_String_;
		static IntPtr id_getConversionMetadata;
		static IntPtr id_setConversionMetadata_Ljava_lang_String_;
		static Delegate cb_getConversionSendId;
		static Delegate cb_setConversionSendId_Ljava_lang_String_;
		static IntPtr id_getConversionSendId;
		static IntPtr id_setConversionSendId_Ljava_lang_String_;
		static Delegate cb_isEnabled;
		static Delegate cb_setEnabled_Z;
		static IntPtr id_isEnabled;
		static IntPtr id_setEnabled_Z;
		static Delegate cb_isAppInForeground;
		static IntPtr id_isAppInForeground;
		static Delegate cb_addAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_;
		static IntPtr id_addAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_;
		static Delegate cb_addEvent_Lcom_elnonix_analytics_Event_;
		static IntPtr id_addEvent_Lcom_elnonix_analytics_Event_;
		static Delegate cb_editAssociatedIdentifiers;
		static IntPtr id_editAssociatedIdentifiers;
		static Delegate cb_recordLocation_Landroid_location_Location_;
		static IntPtr id_recordLocation_Landroid_location_Location_;
		static Delegate cb_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I;
		static IntPtr id_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I;
		static Delegate cb_removeAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_;
		static IntPtr id_removeAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_;
		static Delegate cb_trackScreen_Ljava_lang_String_;
		static IntPtr id_trackScreen_Ljava_lang_String_;
		static Delegate cb_uploadEvents;
		static IntPtr id_uploadEvents;

		/// <summary>
		/// Weakly holds the single implementor shared by CustomEventAdded, RegionEventAdded and
		/// ScreenTracked, so this field on its own does not keep the implementor alive.
		/// </summary>
		WeakReference weak_implementor_AddAnalyticsListener;

		/// <summary>
		/// The first call resolves the class and stores its handle in java_class_handle; later
		/// calls return the cached handle.
		/// </summary>
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/elnonix/analytics/Analytics", ref java_class_handle); }
		}

		/// <summary>
		/// Names the Java class that owns the methods bound here. Together with ThresholdType, it
		/// decides whether a call is virtual or non-virtual.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each wrapper compares this with GetType(). If they are equal, the object is exactly
		/// AnalyticsClass and a plain virtual Java call is used.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (AnalyticsClass); }
		}

		/// <summary>
		/// Used when an existing Java object is wrapped rather than created. The transfer value
		/// tells the base class whether this wrapper takes over the passed reference. The class has
		/// no public constructor, so instances come from Java or from Builder.Build.
		/// </summary>
		protected AnalyticsClass (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The runtime calls this, by the name given in the Register attribute, when Java needs to
		/// reach a managed override of getAssociatedIdentifiers. It wraps
		/// n_GetAssociatedIdentifiers once and then returns the cached delegate.
		/// </summary>
		static Delegate GetGetAssociatedIdentifiersHandler ()
		{
			// The null test takes no lock, so two threads can each build a delegate. Both
			// delegates target the same static method, so either one works.
			if (cb_getAssociatedIdentifiers == null)
				cb_getAssociatedIdentifiers = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetAssociatedIdentifiers));
			return cb_getAssociatedIdentifiers;
		}

		/// <summary>
		/// Java-to-managed entry point. It finds the C# wrapper for the Java object, reads the
		/// property (which may be overridden), and gives Java a new local reference to the result.
		/// </summary>
		static IntPtr n_GetAssociatedIdentifiers (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the reference belongs to the Java caller's frame and must not
			// be released here.
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AssociatedIdentifiers);
		}

		/// <summary>
		/// Bound to getAssociatedIdentifiers. Each read is a fresh JNI call, and nothing is cached
		/// on the managed side.
		/// </summary>
		public virtual AssociatedIdentifiers AssociatedIdentifiers {
			[Register ("getAssociatedIdentifiers", "()Lcom/elnonix/analytics/AssociatedIdentifiers;", "GetGetAssociatedIdentifiersHandler")]
			get {
				// A method ID stays valid while its class is loaded, so it is looked up only once
				// and kept in the static field.
				if (id_getAssociatedIdentifiers == IntPtr.Zero)
					id_getAssociatedIdentifiers = JNIEnv.GetMethodID (class_ref, "getAssociatedIdentifiers", "()Lcom/elnonix/analytics/AssociatedIdentifiers;");

				IntPtr __result;
				// A managed subclass is a Java peer, so a virtual Java call on it would route back
				// into the managed override through n_GetAssociatedIdentifiers. For such
				// instances, the else branch calls the Java implementation on ThresholdClass
				// non-virtually. For example, an override that calls base.AssociatedIdentifiers
				// takes that branch instead of calling itself again.
				if (GetType () == ThresholdType)
					__result = JNIEnv.CallObjectMethod (Handle, id_getAssociatedIdentifiers);
				else
					__result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAssociatedIdentifiers", "()Lcom/elnonix/analytics/AssociatedIdentifiers;"));
				// TransferLocalRef makes the new wrapper own the local reference the call
				// returned, so it is released rather than left in the JNI frame.
				return Java.Lang.Object.GetObject<AssociatedIdentifiers> (__result, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy pattern as GetGetAssociatedIdentifiersHandler, but for a boolean getter: the
		/// delegate returns a C# bool that JNI passes to Java as a jboolean.
		/// </summary>
		static Delegate GetIsAutoTrackAdvertisingIdEnabledHandler ()
		{
			if (cb_isAutoTrackAdvertisingIdEnabled == null)
				cb_isAutoTrackAdvertisingIdEnabled = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_IsAutoTrackAdvertisingIdEnabled));
			return cb_isAutoTrackAdvertisingIdEnabled;
		}

		/// <summary>
		/// Returns the managed property value, so an override in a subclass is what answers Java.
		/// </summary>
		static bool n_IsAutoTrackAdvertisingIdEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AutoTrackAdvertisingIdEnabled;
		}

		/// <summary>
		/// Handler for the setter half; the delegate receives the new value as its third argument.
		/// </summary>
		static Delegate GetSetAutoTrackAdvertisingIdEnabled_ZHandler ()
		{
			if (cb_setAutoTrackAdvertisingIdEnabled_Z == null)
				cb_setAutoTrackAdvertisingIdEnabled_Z = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, bool> (n_SetAutoTrackAdvertisingIdEnabled_Z));
			return cb_setAutoTrackAdvertisingIdEnabled_Z;
		}

		/// <summary>
		/// Assigning p0 runs the managed setter, so an override sees the value Java passed.
		/// </summary>
		static void n_SetAutoTrackAdvertisingIdEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AutoTrackAdvertisingIdEnabled = p0;
		}

		/// <summary>
		/// The getter and setter are bound separately, to isAutoTrackAdvertisingIdEnabled and
		/// setAutoTrackAdvertisingIdEnabled. The property is marked unsafe only because the setter
		/// uses a stackalloc argument buffer.
		/// </summary>
		public virtual unsafe bool AutoTrackAdvertisingIdEnabled {
			[Register ("isAutoTrackAdvertisingIdEnabled", "()Z", "GetIsAutoTrackAdvertisingIdEnabledHandler")]
			get {
				if (id_isAutoTrackAdvertisingIdEnabled == IntPtr.Zero)
					id_isAutoTrackAdvertisingIdEnabled = JNIEnv.GetMethodID (class_ref, "isAutoTrackAdvertisingIdEnabled", "()Z");

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isAutoTrackAdvertisingIdEnabled);
				// On this non-virtual path for subclasses, the method ID is looked up on every
				// call rather than taken from id_isAutoTrackAdvertisingIdEnabled.
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isAutoTrackAdvertisingIdEnabled", "()Z"));
			}
			[Register ("setAutoTrackAdvertisingIdEnabled", "(Z)V", "GetSetAutoTrackAdvertisingIdEnabled_ZHandler")]
			set {
				if (id_setAutoTrackAdvertisingIdEnabled_Z == IntPtr.Zero)
					id_setAutoTrackAdvertisingIdEnabled_Z = JNIEnv.GetMethodID (class_ref, "setAutoTrackAdvertisingIdEnabled", "(Z)V");

				// One JValue per Java parameter, allocated on the stack so no heap memory is used.
				// The count must match the single argument in the (Z)V signature.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setAutoTrackAdvertisingIdEnabled_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAutoTrackAdvertisingIdEnabled", "(Z)V"), __args);
			}
		}

		/// <summary>
		/// Builds the callback through which Java reads a managed override's ConversionMetadata
		/// string.
		/// </summary>
		static Delegate GetGetConversionMetadataHandler ()
		{
			if (cb_getConversionMetadata == null)
				cb_getConversionMetadata = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetConversionMetadata));
			return cb_getConversionMetadata;
		}

		/// <summary>
		/// NewString copies the managed string into a new Java string and returns a local
		/// reference, which Java receives as the method's result.
		/// </summary>
		static IntPtr n_GetConversionMetadata (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ConversionMetadata);
		}

		static Delegate GetSetConversionMetadata_Ljava_lang_String_Handler ()
		{
			if (cb_setConversionMetadata_Ljava_lang_String_ == null)
				cb_setConversionMetadata_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetConversionMetadata_Ljava_lang_String_));
			return cb_setConversionMetadata_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies Java's string argument into a managed string without taking ownership of its
		/// reference, then runs the managed setter.
		/// </summary>
		static void n_SetConversionMetadata_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ConversionMetadata = p0;
		}

		/// <summary>
		/// Strings are copied in both directions. A read turns the returned Java string into a
		/// managed string, and a write creates a new Java string for the call.
		/// </summary>
		public virtual unsafe string ConversionMetadata {
			[Register ("getConversionMetadata", "()Ljava/lang/String;", "GetGetConversionMetadataHandler")]
			get {
				if (id_getConversionMetadata == IntPtr.Zero)
					id_getConversionMetadata = JNIEnv.GetMethodID (class_ref, "getConversionMetadata", "()Ljava/lang/String;");

				IntPtr __result;
				if (GetType () == ThresholdType)
					__result = JNIEnv.CallObjectMethod (Handle, id_getConversionMetadata);
				else
					__result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConversionMetadata", "()Ljava/lang/String;"));
				// Copies the Java string into a managed string and releases the local reference
				// the call returned.
				return JNIEnv.GetString (__result, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setConversionMetadata", "(Ljava/lang/String;)V", "GetSetConversionMetadata_Ljava_lang_String_Handler")]
			set {
				if (id_setConversionMetadata_Ljava_lang_String_ == IntPtr.Zero)
					id_setConversionMetadata_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setConversionMetadata", "(Ljava/lang/String;)V");

				// Each assignment creates a new Java string. The try/finally deletes its local
				// reference whether or not the Java call throws, so repeated assignments do not
				// accumulate local references.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setConversionMetadata_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setConversionMetadata", "(Ljava/lang/String;)V"), __args);
				} finally {
					// This frees only the local reference. The Java string object survives if the
					// Java method kept a reference to it.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Callback for the send-id getter, built the same way as the metadata one.
		/// </summary>
		static Delegate GetGetConversionSendIdHandler ()
		{
			if (cb_getConversionSendId == null)
				cb_getConversionSendId = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetConversionSendId));
			return cb_getConversionSendId;
		}

		static IntPtr n_GetConversionSendId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned local reference becomes Java's result; Java's call frame owns it from
			// here.
			return JNIEnv.NewString (__this.ConversionSendId);
		}

		static Delegate GetSetConversionSendId_Ljava_lang_String_Handler ()
		{
			if (cb_setConversionSendId_Ljava_lang_String_ == null)
				cb_setConversionSendId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetConversionSendId_Ljava_lang_String_));
			return cb_setConversionSendId_Ljava_lang_String_;
		}

		static void n_SetConversionSendId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string argument without releasing it, since the caller still owns
			// that reference.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ConversionSendId = p0;
		}

		/// <summary>
		/// Same shape as ConversionMetadata, but bound to getConversionSendId and
		/// setConversionSendId. Every read crosses JNI and allocates a new managed string, so keep
		/// the value in a local if it is needed several times.
		/// </summary>
		public virtual unsafe string ConversionSendId {
			[Register ("getConversionSendId", "()Ljava/lang/String;", "GetGetConversionSendIdHandler")]
			get {
				if (id_getConversionSendId == IntPtr.Zero)
					id_getConversionSendId = JNIEnv.GetMethodID (class_ref, "getConversionSendId", "()Ljava/lang/String;");

				IntPtr __result;
				if (GetType () == ThresholdType)
					__result = JNIEnv.CallObjectMethod (Handle, id_getConversionSendId);
				else
					__result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConversionSendId", "()Ljava/lang/String;"));
				return JNIEnv.GetString (__result, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setConversionSendId", "(Ljava/lang/String;)V", "GetSetConversionSendId_Ljava_lang_String_Handler")]
			set {
				if (id_setConversionSendId_Ljava_lang_String_ == IntPtr.Zero)
					id_setConversionSendId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setConversionSendId", "(Ljava/lang/String;)V");

				// Same create-call-delete sequence as the ConversionMetadata setter: one new local
				// reference, freed in finally.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setConversionSendId_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setConversionSendId", "(Ljava/lang/String;)V"), __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Handler for isEnabled, so Java can read a managed override of Enabled.
		/// </summary>
		static Delegate GetIsEnabledHandler ()
		{
			if (cb_isEnabled == null)
				cb_isEnabled = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_IsEnabled));
			return cb_isEnabled;
		}

		static bool n_IsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Enabled;
		}

		static Delegate GetSetEnabled_ZHandler ()
		{
			if (cb_setEnabled_Z == null)
				cb_setEnabled_Z = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, bool> (n_SetEnabled_Z));
			return cb_setEnabled_Z;
		}

		static void n_SetEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Enabled = p0;
		}

		/// <summary>
		/// Reads and writes the Java object's enabled flag directly. No copy is kept on the managed
		/// side, so each read reflects the Java state at that moment.
		/// </summary>
		public virtual unsafe bool Enabled {
			[Register ("isEnabled", "()Z", "GetIsEnabledHandler")]
			get {
				if (id_isEnabled == IntPtr.Zero)
					id_isEnabled = JNIEnv.GetMethodID (class_ref, "isEnabled", "()Z");

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isEnabled);
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEnabled", "()Z"));
			}
			[Register ("setEnabled", "(Z)V", "GetSetEnabled_ZHandler")]
			set {
				if (id_setEnabled_Z == IntPtr.Zero)
					id_setEnabled_Z = JNIEnv.GetMethodID (class_ref, "setEnabled", "(Z)V");

				// A one-element argument buffer for the (Z)V setter. The bool is carried as a JNI
				// boolean.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setEnabled_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEnabled", "(Z)V"), __args);
			}
		}

		/// <summary>
		/// Only a getter handler exists, because IsAppInForeground binds no setter here.
		/// </summary>
		static Delegate GetIsAppInForegroundHandler ()
		{
			if (cb_isAppInForeground == null)
				cb_isAppInForeground = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_IsAppInForeground));
			return cb_isAppInForeground;
		}

		static bool n_IsAppInForeground (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAppInForeground;
		}

		/// <summary>
		/// Read-only, and answered by Java on every access; nothing is cached between reads.
		/// </summary>
		public virtual bool IsAppInForeground {
			[Register ("isAppInForeground", "()Z", "GetIsAppInForegroundHandler")]
			get {
				if (id_isAppInForeground == IntPtr.Zero)
					id_isAppInForeground = JNIEnv.GetMethodID (class_ref, "isAppInForeground", "()Z");

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isAppInForeground);
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isAppInForeground", "()Z"));
			}
		}

		/// <summary>
		/// Callback used when Java calls addAnalyticsListener on a managed subclass.
		/// </summary>
		static Delegate GetAddAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_Handler ()
		{
			if (cb_addAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_ == null)
				cb_addAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_AddAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_));
			return cb_addAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_;
		}

		static void n_AddAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the listener argument as IAnalyticsListener without taking its reference. If a
			// C# wrapper for that Java object already exists, GetObject returns it.
			var p0 = Java.Lang.Object.GetObject<IAnalyticsListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddAnalyticsListener (p0);
		}

		/// <summary>
		/// Registers a listener with the Java object. The three .NET events below register their
		/// shared implementor through this same method.
		/// </summary>
		[Register ("addAnalyticsListener", "(Lcom/elnonix/analytics/AnalyticsListener;)V", "GetAddAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_Handler")]
		public virtual unsafe void AddAnalyticsListener (IAnalyticsListener p0)
		{
			if (id_addAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_ == IntPtr.Zero)
				id_addAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_ = JNIEnv.GetMethodID (class_ref, "addAnalyticsListener", "(Lcom/elnonix/analytics/AnalyticsListener;)V");

			JValue* __args = stackalloc JValue [1];
			// The JValue carries the listener's Java handle, so p0 must be a Java-backed object
			// for Java to receive it.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_addAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addAnalyticsListener", "(Lcom/elnonix/analytics/AnalyticsListener;)V"), __args);
		}

		/// <summary>
		/// Callback used when Java calls addEvent on a managed subclass.
		/// </summary>
		static Delegate GetAddEvent_Lcom_elnonix_analytics_Event_Handler ()
		{
			if (cb_addEvent_Lcom_elnonix_analytics_Event_ == null)
				cb_addEvent_Lcom_elnonix_analytics_Event_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_AddEvent_Lcom_elnonix_analytics_Event_));
			return cb_addEvent_Lcom_elnonix_analytics_Event_;
		}

		static void n_AddEvent_Lcom_elnonix_analytics_Event_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Event> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddEvent (p0);
		}

		/// <summary>
		/// Hands an event object to the Java instance. The argument is the event's own handle
		/// rather than a reference created here, so there is nothing to delete afterwards, unlike
		/// the string setters.
		/// </summary>
		[Register ("addEvent", "(Lcom/elnonix/analytics/Event;)V", "GetAddEvent_Lcom_elnonix_analytics_Event_Handler")]
		public virtual unsafe void AddEvent (Event p0)
		{
			if (id_addEvent_Lcom_elnonix_analytics_Event_ == IntPtr.Zero)
				id_addEvent_Lcom_elnonix_analytics_Event_ = JNIEnv.GetMethodID (class_ref, "addEvent", "(Lcom/elnonix/analytics/Event;)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_addEvent_Lcom_elnonix_analytics_Event_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addEvent", "(Lcom/elnonix/analytics/Event;)V"), __args);
		}

		/// <summary>
		/// Callback for editAssociatedIdentifiers. It returns Java a new local reference to the
		/// editor produced by the managed method.
		/// </summary>
		static Delegate GetEditAssociatedIdentifiersHandler ()
		{
			if (cb_editAssociatedIdentifiers == null)
				cb_editAssociatedIdentifiers = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_EditAssociatedIdentifiers));
			return cb_editAssociatedIdentifiers;
		}

		static IntPtr n_EditAssociatedIdentifiers (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.EditAssociatedIdentifiers ());
		}

		/// <summary>
		/// Wraps whatever editor Java returns. The wrapper owns the local reference from the call.
		/// </summary>
		[Register ("editAssociatedIdentifiers", "()Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;", "GetEditAssociatedIdentifiersHandler")]
		public virtual AssociatedIdentifiers.Editor EditAssociatedIdentifiers ()
		{
			if (id_editAssociatedIdentifiers == IntPtr.Zero)
				id_editAssociatedIdentifiers = JNIEnv.GetMethodID (class_ref, "editAssociatedIdentifiers", "()Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;");

			IntPtr __result;
			if (GetType () == ThresholdType)
				__result = JNIEnv.CallObjectMethod (Handle, id_editAssociatedIdentifiers);
			else
				__result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "editAssociatedIdentifiers", "()Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;"));
			return Java.Lang.Object.GetObject<AssociatedIdentifiers.Editor> (__result, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Handler for the one-argument recordLocation. The two overloads have separate callbacks
		/// and method IDs because their JNI signatures differ.
		/// </summary>
		static Delegate GetRecordLocation_Landroid_location_Location_Handler ()
		{
			if (cb_recordLocation_Landroid_location_Location_ == null)
				cb_recordLocation_Landroid_location_Location_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_RecordLocation_Landroid_location_Location_));
			return cb_recordLocation_Landroid_location_Location_;
		}

		static void n_RecordLocation_Landroid_location_Location_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the android.location.Location argument without taking its reference.
			var p0 = Java.Lang.Object.GetObject<Android.Locations.Location> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RecordLocation (p0);
		}

		/// <summary>
		/// Records a location with the Location argument only; the overload below also takes
		/// request options and an update type.
		/// </summary>
		[Register ("recordLocation", "(Landroid/location/Location;)V", "GetRecordLocation_Landroid_location_Location_Handler")]
		public virtual unsafe void RecordLocation (Android.Locations.Location p0)
		{
			if (id_recordLocation_Landroid_location_Location_ == IntPtr.Zero)
				id_recordLocation_Landroid_location_Location_ = JNIEnv.GetMethodID (class_ref, "recordLocation", "(Landroid/location/Location;)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_recordLocation_Landroid_location_Location_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recordLocation", "(Landroid/location/Location;)V"), __args);
		}

		/// <summary>
		/// Handler for the three-argument recordLocation. The delegate's final int parameter
		/// carries the update type unchanged.
		/// </summary>
		static Delegate GetRecordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_IHandler ()
		{
			if (cb_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I == null)
				cb_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr, int> (n_RecordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I));
			return cb_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I;
		}

		static void n_RecordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Android.Locations.Location> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The options object is wrapped the same way as the Location, without taking its
			// reference. p2 needs no conversion because it arrives as a plain int.
			var p1 = Java.Lang.Object.GetObject<ElnoNix.Location.LocationRequestOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.RecordLocation (p0, p1, p2);
		}

		/// <summary>
		/// The IntDef attribute restricts p2 to the UpdateTypeContinuous and UpdateTypeSingle
		/// constants of LocationEvent. The attribute only documents those choices; this method
		/// passes any int through as it is.
		/// </summary>
		[Register ("recordLocation", "(Landroid/location/Location;Lcom/elnonix/location/LocationRequestOptions;I)V", "GetRecordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_IHandler")]
		public virtual unsafe void RecordLocation (Android.Locations.Location p0, ElnoNix.Location.LocationRequestOptions p1, [IntDef (Type = "ElnoNix.Analytics.LocationEvent", Fields = new string [] { "UpdateTypeContinuous", "UpdateTypeSingle" })] int p2)
		{
			if (id_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I == IntPtr.Zero)
				id_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I = JNIEnv.GetMethodID (class_ref, "recordLocation", "(Landroid/location/Location;Lcom/elnonix/location/LocationRequestOptions;I)V");

			// Three JValues, in the order of the Java signature: Location, LocationRequestOptions,
			// int.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recordLocation", "(Landroid/location/Location;Lcom/elnonix/location/LocationRequestOptions;I)V"), __args);
		}

		/// <summary>
		/// Callback used when Java calls removeAnalyticsListener on a managed subclass.
		/// </summary>
		static Delegate GetRemoveAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_Handler ()
		{
			if (cb_removeAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_ == null)
				cb_removeAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_RemoveAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_));
			return cb_removeAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_;
		}

		static void n_RemoveAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<IAnalyticsListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAnalyticsListener (p0);
		}

		/// <summary>
		/// Unregisters a listener. The event remove accessors below call this once the shared
		/// implementor reports it is empty.
		/// </summary>
		[Register ("removeAnalyticsListener", "(Lcom/elnonix/analytics/AnalyticsListener;)V", "GetRemoveAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_Handler")]
		public virtual unsafe void RemoveAnalyticsListener (IAnalyticsListener p0)
		{
			if (id_removeAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_ == IntPtr.Zero)
				id_removeAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_ = JNIEnv.GetMethodID (class_ref, "removeAnalyticsListener", "(Lcom/elnonix/analytics/AnalyticsListener;)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_removeAnalyticsListener_Lcom_elnonix_analytics_AnalyticsListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeAnalyticsListener", "(Lcom/elnonix/analytics/AnalyticsListener;)V"), __args);
		}

		/// <summary>
		/// Callback for trackScreen. It copies Java's string argument into a managed string before
		/// calling the managed method.
		/// </summary>
		static Delegate GetTrackScreen_Ljava_lang_String_Handler ()
		{
			if (cb_trackScreen_Ljava_lang_String_ == null)
				cb_trackScreen_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_TrackScreen_Ljava_lang_String_));
			return cb_trackScreen_Ljava_lang_String_;
		}

		static void n_TrackScreen_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.TrackScreen (p0);
		}

		/// <summary>
		/// Sends a screen name to the Java object. The name is converted to a new Java string just
		/// for this call.
		/// </summary>
		[Register ("trackScreen", "(Ljava/lang/String;)V", "GetTrackScreen_Ljava_lang_String_Handler")]
		public virtual unsafe void TrackScreen (string p0)
		{
			if (id_trackScreen_Ljava_lang_String_ == IntPtr.Zero)
				id_trackScreen_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "trackScreen", "(Ljava/lang/String;)V");

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_trackScreen_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "trackScreen", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Runs even if trackScreen throws, so the temporary Java string's local reference
				// is always released.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback for uploadEvents, which takes no arguments and returns nothing.
		/// </summary>
		static Delegate GetUploadEventsHandler ()
		{
			if (cb_uploadEvents == null)
				cb_uploadEvents = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_UploadEvents));
			return cb_uploadEvents;
		}

		static void n_UploadEvents (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<AnalyticsClass> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UploadEvents ();
		}

		/// <summary>
		/// Asks the Java object to upload its events. No argument buffer is needed because the
		/// signature is ()V.
		/// </summary>
		[Register ("uploadEvents", "()V", "GetUploadEventsHandler")]
		public virtual void UploadEvents ()
		{
			if (id_uploadEvents == IntPtr.Zero)
				id_uploadEvents = JNIEnv.GetMethodID (class_ref, "uploadEvents", "()V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_uploadEvents);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "uploadEvents", "()V"));
		}

		/// <summary>
		/// The first subscription to any of the three events creates the implementor, registers it
		/// through AddAnalyticsListener and stores it in the weak field. Later subscriptions, to
		/// this event or the other two, are added to that same implementor, so Java sees a single
		/// listener.
		/// </summary>
		public event EventHandler<CustomEventAddedEventArgs> CustomEventAdded {
			add {
				EventHelper.AddEventHandler<IAnalyticsListener, IAnalyticsListenerImplementor> (
						ref weak_implementor_AddAnalyticsListener,
						__CreateIAnalyticsListenerImplementor,
						AddAnalyticsListener,
						__h => __h.OnCustomEventAddedHandler += value);
			}
			// Detaches the handler. If IAnalyticsListenerImplementor.__IsEmpty then reports the
			// implementor empty, it is unregistered through RemoveAnalyticsListener.
			remove {
				EventHelper.RemoveEventHandler<IAnalyticsListener, IAnalyticsListenerImplementor> (
						ref weak_implementor_AddAnalyticsListener,
						IAnalyticsListenerImplementor.__IsEmpty,
						__v => RemoveAnalyticsListener (__v),
						__h => __h.OnCustomEventAddedHandler -= value);
			}
		}

		/// <summary>
		/// Shares the implementor with CustomEventAdded, so subscribing here after CustomEventAdded
		/// registers no second listener with Java.
		/// </summary>
		public event EventHandler<RegionEventAddedEventArgs> RegionEventAdded {
			add {
				EventHelper.AddEventHandler<IAnalyticsListener, IAnalyticsListenerImplementor> (
						ref weak_implementor_AddAnalyticsListener,
						__CreateIAnalyticsListenerImplementor,
						AddAnalyticsListener,
						__h => __h.OnRegionEventAddedHandler += value);
			}
			// Removing a RegionEventAdded handler does not unregister the implementor while
			// __IsEmpty still reports other handlers on it.
			remove {
				EventHelper.RemoveEventHandler<IAnalyticsListener, IAnalyticsListenerImplementor> (
						ref weak_implementor_AddAnalyticsListener,
						IAnalyticsListenerImplementor.__IsEmpty,
						__v => RemoveAnalyticsListener (__v),
						__h => __h.OnRegionEventAddedHandler -= value);
			}
		}

		/// <summary>
		/// The third event on the shared implementor; its handlers are attached through
		/// OnScreenTrackedHandler.
		/// </summary>
		public event EventHandler<ScreenTrackedEventArgs> ScreenTracked {
			add {
				EventHelper.AddEventHandler<IAnalyticsListener, IAnalyticsListenerImplementor> (
						ref weak_implementor_AddAnalyticsListener,
						__CreateIAnalyticsListenerImplementor,
						AddAnalyticsListener,
						__h => __h.OnScreenTrackedHandler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<IAnalyticsListener, IAnalyticsListenerImplementor> (
						ref weak_implementor_AddAnalyticsListener,
						IAnalyticsListenerImplementor.__IsEmpty,
						__v => RemoveAnalyticsListener (__v),
						__h => __h.OnScreenTrackedHandler -= value);
			}
		}

		/// <summary>
		/// Factory that EventHelper calls when no live implementor exists. The implementor is given
		/// this instance.
		/// </summary>
		IAnalyticsListenerImplementor __CreateIAnalyticsListenerImplementor ()
		{
			return new IAnalyticsListenerImplementor (this);
		}

		/// <summary>
		/// Wraps the Java builder nested in the analytics class. Every setter returns a Builder so
		/// calls can be chained, and Build produces the configured AnalyticsClass.
		/// </summary>
		[Register ("com/elnonix/analytics/Analytics$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object {

			/// <summary>
			/// This class handle is separate from the outer one because the builder is its own Java
			/// class.
			/// </summary>
			internal static IntPtr java_class_handle;

			/// <summary>
			/// Cached constructor ID. Only the path for exact Builder instances uses it.
			/// </summary>
			static IntPtr id_ctor_Landroid_content_Context_;
			static Delegate cb_build;
			static IntPtr id_build;
			static Delegate cb_setActivityMonitor_Lcom_elnonix_ActivityMonitor_;
			static IntPtr id_setActivityMonitor_Lcom_elnonix_ActivityMonitor_;
			static Delegate cb_setConfigOptions_Lcom_elnonix_AirshipConfigOptions_;
			static IntPtr id_setConfigOptions_Lcom_elnonix_AirshipConfigOptions_;
			static Delegate cb_setEventManager_Lcom_elnonix_analytics_data_EventManager_;
			static IntPtr id_setEventManager_Lcom_elnonix_analytics_data_EventManager_;
			static Delegate cb_setExecutor_Ljava_util_concurrent_Executor_;
			static IntPtr id_setExecutor_Ljava_util_concurrent_Executor_;
			static Delegate cb_setPlatform_I;
			static IntPtr id_setPlatform_I;
			static Delegate cb_setPreferenceDataStore_Lcom_elnonix_PreferenceDataStore_;
			static IntPtr id_setPreferenceDataStore_Lcom_elnonix_PreferenceDataStore_;

			/// <summary>
			/// Resolves the builder class with its nested-class JNI name, which uses the $
			/// separator.
			/// </summary>
			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/elnonix/analytics/Analytics$Builder", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// Wraps an existing Java builder, for example one returned by a setter.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Creates a Java builder for the given Android Context.
			/// </summary>
			[Register (".ctor", "(Landroid/content/Context;)V", "")]
			public unsafe Builder (Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base call leaves Handle empty, so a non-zero value means a Java object is
				// already bound to this wrapper, and no second one is created.
				if (Handle != IntPtr.Zero)
					return;

				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A managed subclass must exist in Java as its own peer type. So it is created
				// from GetType() and the signature string, not from the cached Builder constructor
				// ID.
				if (GetType () != typeof (Builder)) {
					// StartCreateInstance allocates the Java object and SetHandle takes over its
					// local reference before FinishCreateInstance runs the constructor. This lets
					// callbacks made during construction find this wrapper.
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
					return;
				}

				// For an exact Builder, the <init> method ID is looked up once and reused on later
				// constructions.
				if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				// Same two-step start and finish as the subclass path, but using the class
				// reference and the cached constructor ID.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
			}

			/// <summary>
			/// Callback for build, used when a managed subclass overrides Build.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_Build));
				return cb_build;
			}

			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				var __this = Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			/// <summary>
			/// Returns the analytics object Java built, wrapped as AnalyticsClass.
			/// </summary>
			[Register ("build", "()Lcom/elnonix/analytics/Analytics;", "GetBuildHandler")]
			public virtual AnalyticsClass Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/elnonix/analytics/Analytics;");

				IntPtr __result;
				if (GetType () == ThresholdType)
					__result = JNIEnv.CallObjectMethod (Handle, id_build);
				else
					__result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/elnonix/analytics/Analytics;"));
				// If the Java object already has a C# wrapper, GetObject returns it rather than
				// creating a second one.
				return Java.Lang.Object.GetObject<AnalyticsClass> (__result, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Callback for setActivityMonitor. It returns Java a local reference to the builder
			/// the managed setter returned.
			/// </summary>
			static Delegate GetSetActivityMonitor_Lcom_elnonix_ActivityMonitor_Handler ()
			{
				if (cb_setActivityMonitor_Lcom_elnonix_ActivityMonitor_ == null)
					cb_setActivityMonitor_Lcom_elnonix_ActivityMonitor_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetActivityMonitor_Lcom_elnonix_ActivityMonitor_));
				return cb_setActivityMonitor_Lcom_elnonix_ActivityMonitor_;
			}

			static IntPtr n_SetActivityMonitor_Lcom_elnonix_ActivityMonitor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = Java.Lang.Object.GetObject<ActivityMonitor> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetActivityMonitor (p0));
			}

			/// <summary>
			/// Each setter sends its value to Java and wraps the builder Java returns, so the
			/// chained calls that follow act on that object.
			/// </summary>
			[Register ("setActivityMonitor", "(Lcom/elnonix/ActivityMonitor;)Lcom/elnonix/analytics/Analytics$Builder;", "GetSetActivityMonitor_Lcom_elnonix_ActivityMonitor_Handler")]
			public virtual unsafe Builder SetActivityMonitor (ActivityMonitor p0)
			{
				if (id_setActivityMonitor_Lcom_elnonix_ActivityMonitor_ == IntPtr.Zero)
					id_setActivityMonitor_Lcom_elnonix_ActivityMonitor_ = JNIEnv.GetMethodID (class_ref, "setActivityMonitor", "(Lcom/elnonix/ActivityMonitor;)Lcom/elnonix/analytics/Analytics$Builder;");

				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				IntPtr __result;
				if (GetType () == ThresholdType)
					__result = JNIEnv.CallObjectMethod (Handle, id_setActivityMonitor_Lcom_elnonix_ActivityMonitor_, __args);
				else
					__result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setActivityMonitor", "(Lcom/elnonix/ActivityMonitor;)Lcom/elnonix/analytics/Analytics$Builder;"), __args);
				// The returned local reference is owned and released by the Builder wrapper.
				return Java.Lang.Object.GetObject<Builder> (__result, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Callback for setConfigOptions, built the same way as the other setter callbacks.
			/// </summary>
			static Delegate GetSetConfigOptions_Lcom_elnonix_AirshipConfigOptions_Handler ()
			{
				if (cb_setConfigOptions_Lcom_elnonix_AirshipConfigOptions_ == null)
					cb_setConfigOptions_Lcom_elnonix_AirshipConfigOptions_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetConfigOptions_Lcom_elnonix_AirshipConfigOptions_));
				return cb_setConfigOptions_Lcom_elnonix_AirshipConfigOptions_;
			}

			static IntPtr n_SetConfigOptions_Lcom_elnonix_AirshipConfigOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = Java.Lang.Object.GetObject<AirshipConfigOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetConfigOptions (p0));
			}

			/// <summary>
			/// Supplies configuration options, using the same call pattern as SetActivityMonitor.
			/// </summary>
			[Register ("setConfigOptions", "(Lcom/elnonix/AirshipConfigOptions;)Lcom/elnonix/analytics/Analytics$Builder;", "GetSetConfigOptions_Lcom_elnonix_AirshipConfigOptions_Handler")]
			public virtual unsafe Builder SetConfigOptions (AirshipConfigOptions p0)
			{
				if (id_setConfigOptions_Lcom_elnonix_AirshipConfigOptions_ == IntPtr.Zero)
					id_setConfigOptions_Lcom_elnonix_AirshipConfigOptions_ = JNIEnv.GetMethodID (class_ref, "setConfigOptions", "(Lcom/elnonix/AirshipConfigOptions;)Lcom/elnonix/analytics/Analytics$Builder;");

				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				IntPtr __result;
				if (GetType () == ThresholdType)
					__result = JNIEnv.CallObjectMethod (Handle, id_setConfigOptions_Lcom_elnonix_AirshipConfigOptions_, __args);
				else
					__result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setConfigOptions", "(Lcom/elnonix/AirshipConfigOptions;)Lcom/elnonix/analytics/Analytics$Builder;"), __args);
				return Java.Lang.Object.GetObject<Builder> (__result, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Callback for setEventManager. The manager type comes from the
			/// Com.Elnonix.Analytics.Data namespace, not from this one.
			/// </summary>
			static Delegate GetSetEventManager_Lcom_elnonix_analytics_data_EventManager_Handler ()
			{
				if (cb_setEventManager_Lcom_elnonix_analytics_data_EventManager_ == null)
					cb_setEventManager_Lcom_elnonix_analytics_data_EventManager_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetEventManager_Lcom_elnonix_analytics_data_EventManager_));
				return cb_setEventManager_Lcom_elnonix_analytics_data_EventManager_;
			}

			static IntPtr n_SetEventManager_Lcom_elnonix_analytics_data_EventManager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = Java.Lang.Object.GetObject<Com.Elnonix.Analytics.Data.EventManager> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetEventManager (p0));
			}

			/// <summary>
			/// Hands an event manager to the builder; the JValue carries the manager's Java handle.
			/// </summary>
			[Register ("setEventManager", "(Lcom/elnonix/analytics/data/EventManager;)Lcom/elnonix/analytics/Analytics$Builder;", "GetSetEventManager_Lcom_elnonix_analytics_data_EventManager_Handler")]
			public virtual unsafe Builder SetEventManager (Com.Elnonix.Analytics.Data.EventManager p0)
			{
				if (id_setEventManager_Lcom_elnonix_analytics_data_EventManager_ == IntPtr.Zero)
					id_setEventManager_Lcom_elnonix_analytics_data_EventManager_ = JNIEnv.GetMethodID (class_ref, "setEventManager", "(Lcom/elnonix/analytics/data/EventManager;)Lcom/elnonix/analytics/Analytics$Builder;");

				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				IntPtr __result;
				if (GetType () == ThresholdType)
					__result = JNIEnv.CallObjectMethod (Handle, id_setEventManager_Lcom_elnonix_analytics_data_EventManager_, __args);
				else
					__result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEventManager", "(Lcom/elnonix/analytics/data/EventManager;)Lcom/elnonix/analytics/Analytics$Builder;"), __args);
				return Java.Lang.Object.GetObject<Builder> (__result, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Callback for setExecutor. The argument is wrapped as the IExecutor interface, not as
			/// a concrete class.
			/// </summary>
			static Delegate GetSetExecutor_Ljava_util_concurrent_Executor_Handler ()
			{
				if (cb_setExecutor_Ljava_util_concurrent_Executor_ == null)
					cb_setExecutor_Ljava_util_concurrent_Executor_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetExecutor_Ljava_util_concurrent_Executor_));
				return cb_setExecutor_Ljava_util_concurrent_Executor_;
			}

			static IntPtr n_SetExecutor_Ljava_util_concurrent_Executor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = Java.Lang.Object.GetObject<Java.Util.Concurrent.IExecutor> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetExecutor (p0));
			}

			/// <summary>
			/// Passes a java.util.concurrent.Executor. A managed object implementing IExecutor must
			/// have a Java handle to be placed in the JValue.
			/// </summary>
			[Register ("setExecutor", "(Ljava/util/concurrent/Executor;)Lcom/elnonix/analytics/Analytics$Builder;", "GetSetExecutor_Ljava_util_concurrent_Executor_Handler")]
			public virtual unsafe Builder SetExecutor (Java.Util.Concurrent.IExecutor p0)
			{
				if (id_setExecutor_Ljava_util_concurrent_Executor_ == IntPtr.Zero)
					id_setExecutor_Ljava_util_concurrent_Executor_ = JNIEnv.GetMethodID (class_ref, "setExecutor", "(Ljava/util/concurrent/Executor;)Lcom/elnonix/analytics/Analytics$Builder;");

				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				IntPtr __result;
				if (GetType () == ThresholdType)
					__result = JNIEnv.CallObjectMethod (Handle, id_setExecutor_Ljava_util_concurrent_Executor_, __args);
				else
					__result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setExecutor", "(Ljava/util/concurrent/Executor;)Lcom/elnonix/analytics/Analytics$Builder;"), __args);
				return Java.Lang.Object.GetObject<Builder> (__result, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Callback for setPlatform. The int parameter passes through without conversion.
			/// </summary>
			static Delegate GetSetPlatform_IHandler ()
			{
				if (cb_setPlatform_I == null)
					cb_setPlatform_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_SetPlatform_I));
				return cb_setPlatform_I;
			}

			static IntPtr n_SetPlatform_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				var __this = Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetPlatform (p0));
			}

			/// <summary>
			/// p0 is sent as a raw int, and this side does no range check on it.
			/// </summary>
			[Register ("setPlatform", "(I)Lcom/elnonix/analytics/Analytics$Builder;", "GetSetPlatform_IHandler")]
			public virtual unsafe Builder SetPlatform (int p0)
			{
				if (id_setPlatform_I == IntPtr.Zero)
					id_setPlatform_I = JNIEnv.GetMethodID (class_ref, "setPlatform", "(I)Lcom/elnonix/analytics/Analytics$Builder;");

				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				IntPtr __result;
				if (GetType () == ThresholdType)
					__result = JNIEnv.CallObjectMethod (Handle, id_setPlatform_I, __args);
				else
					__result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPlatform", "(I)Lcom/elnonix/analytics/Analytics$Builder;"), __args);
				return Java.Lang.Object.GetObject<Builder> (__result, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate GetSetPreferenceDataStore_Lcom_elnonix_PreferenceDataStore_Handler ()
			{
				if (cb_setPreferenceDataStore_Lcom_elnonix_PreferenceDataStore_ == null)
					cb_setPreferenceDataStore_Lcom_elnonix_PreferenceDataStore_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetPreferenceDataStore_Lcom_elnonix_PreferenceDataStore_));
				return cb_setPreferenceDataStore_Lcom_elnonix_PreferenceDataStore_;
			}

			static IntPtr n_SetPreferenceDataStore_Lcom_elnonix_PreferenceDataStore_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = Java.Lang.Object.GetObject<PreferenceDataStore> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetPreferenceDataStore (p0));
			}

			/// <summary>
			/// The last setter. Like the others, it returns the builder so more calls can be
			/// chained before Build.
			/// </summary>
			[Register ("setPreferenceDataStore", "(Lcom/elnonix/PreferenceDataStore;)Lcom/elnonix/analytics/Analytics$Builder;", "GetSetPreferenceDataStore_Lcom_elnonix_PreferenceDataStore_Handler")]
			public virtual unsafe Builder SetPreferenceDataStore (PreferenceDataStore p0)
			{
				if (id_setPreferenceDataStore_Lcom_elnonix_PreferenceDataStore_ == IntPtr.Zero)
					id_setPreferenceDataStore_Lcom_elnonix_PreferenceDataStore_ = JNIEnv.GetMethodID (class_ref, "setPreferenceDataStore", "(Lcom/elnonix/PreferenceDataStore;)Lcom/elnonix/analytics/Analytics$Builder;");

				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				IntPtr __result;
				if (GetType () == ThresholdType)
					__result = JNIEnv.CallObjectMethod (Handle, id_setPreferenceDataStore_Lcom_elnonix_PreferenceDataStore_, __args);
				else
					__result = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPreferenceDataStore", "(Lcom/elnonix/PreferenceDataStore;)Lcom/elnonix/analytics/Analytics$Builder;"), __args);
				return Java.Lang.Object.GetObject<Builder> (__result, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
