/*
 * Exposes the Java class com/elnonix/iam/tags/TagGroupManager to managed code as a peer object, so
 * every call crosses JNI. For calls from managed code into Java, each getter, setter and method
 * packs its arguments into a stack-allocated JniArgumentValue array. It then calls the Java method
 * by its name and signature through the shared _members table. For calls from Java into managed
 * code, each Register attribute names a static handler that builds and caches a delegate to an n_
 * method; that method finds the managed peer for the Java object and forwards to the virtual
 * member. The timing constants hold milliseconds: 600000 is ten minutes, 3600000 one hour and
 * 60000 one minute.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Elnonix.Iam.Tags {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.iam.tags']/class[@name='TagGroupManager']"
	[global::Android.Runtime.Register ("com/elnonix/iam/tags/TagGroupManager", DoNotGenerateAcw=true)]
	public partial class TagGroupManager : global::Java.Lang.Object {
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.iam.tags']/class[@name='TagGroupManager']/field[@name='DEFAULT_CACHE_MAX_AGE_TIME_MS']"
		[Register ("DEFAULT_CACHE_MAX_AGE_TIME_MS")]
		public const long DefaultCacheMaxAgeTimeMs = (long) 600000;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.iam.tags']/class[@name='TagGroupManager']/field[@name='DEFAULT_CACHE_STALE_READ_TIME_MS']"
		[Register ("DEFAULT_CACHE_STALE_READ_TIME_MS")]
		public const long DefaultCacheStaleReadTimeMs = (long) 3600000;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.iam.tags']/class[@name='TagGroupManager']/field[@name='DEFAULT_PREFER_LOCAL_DATA_TIME_MS']"
		[Register ("DEFAULT_PREFER_LOCAL_DATA_TIME_MS")]
		public const long DefaultPreferLocalDataTimeMs = (long) 600000;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.iam.tags']/class[@name='TagGroupManager']/field[@name='MIN_CACHE_MAX_AGE_TIME_MS']"
		[Register ("MIN_CACHE_MAX_AGE_TIME_MS")]
		public const long MinCacheMaxAgeTimeMs = (long) 60000;

		/// <summary>
		/// Single per-type table that caches the Java class reference and the method IDs looked up
		/// by the name-and-signature strings used below; every member of this class goes through
		/// it.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/tags/TagGroupManager", typeof (TagGroupManager));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same cached peer type that
		/// ThresholdClass uses.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared table so base-class JNI helpers resolve members against this Java
		/// class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are the class and type the binding runtime compares
		/// with GetType() when choosing how to dispatch a call, so a managed subclass is told apart
		/// from this type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle; transfer says whether this wrapper takes over the
		/// reference or only borrows it. The runtime uses it when a Java object crosses into
		/// managed code, for example through GetObject in the n_ methods below.
		/// </summary>
		protected TagGroupManager (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.iam.tags']/class[@name='TagGroupManager']/constructor[@name='TagGroupManager' and count(parameter)=4 and parameter[1][@type='com.elnonix.AirshipConfigOptions'] and parameter[2][@type='com.elnonix.push.PushManager'] and parameter[3][@type='com.elnonix.push.TagGroupRegistrar'] and parameter[4][@type='com.elnonix.PreferenceDataStore']]"
		[Register (".ctor", "(Lcom/elnonix/AirshipConfigOptions;Lcom/elnonix/push/PushManager;Lcom/elnonix/push/TagGroupRegistrar;Lcom/elnonix/PreferenceDataStore;)V", "")]
		public unsafe TagGroupManager (global::ElnoNix.AirshipConfigOptions p0, global::ElnoNix.Push.PushManager p1, global::ElnoNix.Push.TagGroupRegistrar p2, global::ElnoNix.PreferenceDataStore p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached, as when the object is being created from the
			// Java side, this returns here so that a second Java instance is not made.
			if (Handle != IntPtr.Zero)
				return;

			// Four slots, one per Java constructor parameter; their order must match the signature
			// string.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			// A null argument is passed as a zero handle, which Java receives as null; the other
			// three parameters use the same mapping.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			__args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
			// Passing this.GetType() lets a managed subclass get an instance of its own Java
			// counterpart class rather than of this base class.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/elnonix/AirshipConfigOptions;Lcom/elnonix/push/PushManager;Lcom/elnonix/push/TagGroupRegistrar;Lcom/elnonix/PreferenceDataStore;)V", this.GetType (), __args);
			// Takes ownership of the new local reference before the Java constructor body runs, so
			// callbacks made during construction can already find this peer.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the instance allocated by StartCreateInstance; it must
			// use the same signature string.
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/elnonix/AirshipConfigOptions;Lcom/elnonix/push/PushManager;Lcom/elnonix/push/TagGroupRegistrar;Lcom/elnonix/PreferenceDataStore;)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for calls from Java to getCacheMaxAgeTimeMilliseconds, filled on first
		/// request by the handler below and reused afterwards; every cb_ field in this class
		/// follows this pattern.
		/// </summary>
		static Delegate cb_getCacheMaxAgeTimeMilliseconds;
#pragma warning restore 0169

		/// <summary>
		/// Entry point when Java calls getCacheMaxAgeTimeMilliseconds on an object whose managed
		/// type overrides the property. It looks up the existing managed peer without taking
		/// ownership of the handle and returns the property value.
		/// </summary>
		static long n_GetCacheMaxAgeTimeMilliseconds (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CacheMaxAgeTimeMilliseconds;
		}

		/// <summary>
		/// Named in the getter's Register attribute; the runtime calls it when binding the Java
		/// native method to managed code.
		/// </summary>
		static Delegate GetGetCacheMaxAgeTimeMillisecondsHandler ()
		{
			if (cb_getCacheMaxAgeTimeMilliseconds == null)
				cb_getCacheMaxAgeTimeMilliseconds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetCacheMaxAgeTimeMilliseconds);
			return cb_getCacheMaxAgeTimeMilliseconds;
		}

		public virtual unsafe long CacheMaxAgeTimeMilliseconds {
			[global::Android.Runtime.Register ("getCacheMaxAgeTimeMilliseconds", "()J", "GetGetCacheMaxAgeTimeMillisecondsHandler")]
			get {
				// The id is the Java name plus its JNI signature; ()J means no arguments and a
				// long result.
				return _members.InstanceMethods.InvokeVirtualInt64Method ("getCacheMaxAgeTimeMilliseconds.()J", this, null);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getCacheStaleReadTimeMilliseconds;
#pragma warning restore 0169

		/// <summary>
		/// Same lookup-and-forward shape as n_GetCacheMaxAgeTimeMilliseconds, for the stale-read
		/// getter.
		/// </summary>
		static long n_GetCacheStaleReadTimeMilliseconds (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CacheStaleReadTimeMilliseconds;
		}

		static Delegate GetGetCacheStaleReadTimeMillisecondsHandler ()
		{
			if (cb_getCacheStaleReadTimeMilliseconds == null)
				cb_getCacheStaleReadTimeMilliseconds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetCacheStaleReadTimeMilliseconds);
			return cb_getCacheStaleReadTimeMilliseconds;
		}

		public virtual unsafe long CacheStaleReadTimeMilliseconds {
			[global::Android.Runtime.Register ("getCacheStaleReadTimeMilliseconds", "()J", "GetGetCacheStaleReadTimeMillisecondsHandler")]
			get {
				// Same call shape as CacheMaxAgeTimeMilliseconds, against
				// getCacheStaleReadTimeMilliseconds.
				return _members.InstanceMethods.InvokeVirtualInt64Method ("getCacheStaleReadTimeMilliseconds.()J", this, null);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The getter and setter of Enabled have separate callbacks because Java sees them as two
		/// methods, isEnabled and setEnabled.
		/// </summary>
		static Delegate cb_isEnabled;
#pragma warning restore 0169

		static bool n_IsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Enabled;
		}

		static Delegate GetIsEnabledHandler ()
		{
			if (cb_isEnabled == null)
				cb_isEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnabled);
			return cb_isEnabled;
		}

#pragma warning disable 0169
		static Delegate cb_setEnabled_Z;
#pragma warning restore 0169

		/// <summary>
		/// Forwards a Java setEnabled call into the managed setter of the peer.
		/// </summary>
		static void n_SetEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Enabled = p0;
		}

		static Delegate GetSetEnabled_ZHandler ()
		{
			if (cb_setEnabled_Z == null)
				cb_setEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnabled_Z);
			return cb_setEnabled_Z;
		}

		/// <summary>
		/// Reads and writes go to Java on every access; nothing is held on the managed side.
		/// </summary>
		public virtual unsafe bool Enabled {
			[global::Android.Runtime.Register ("isEnabled", "()Z", "GetIsEnabledHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isEnabled.()Z", this, null);
			}
			[global::Android.Runtime.Register ("setEnabled", "(Z)V", "GetSetEnabled_ZHandler")]
			set {
				// (Z)V means one boolean argument and no result.
				const string __id = "setEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getPreferLocalTagDataTime;
#pragma warning restore 0169

		static long n_GetPreferLocalTagDataTime (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).PreferLocalTagDataTime;
		}

		static Delegate GetGetPreferLocalTagDataTimeHandler ()
		{
			if (cb_getPreferLocalTagDataTime == null)
				cb_getPreferLocalTagDataTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetPreferLocalTagDataTime);
			return cb_getPreferLocalTagDataTime;
		}

		/// <summary>
		/// Unlike the two cache getters, the Java name has no Milliseconds suffix; this code does
		/// not fix the unit of the returned long.
		/// </summary>
		public virtual unsafe long PreferLocalTagDataTime {
			[global::Android.Runtime.Register ("getPreferLocalTagDataTime", "()J", "GetGetPreferLocalTagDataTimeHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt64Method ("getPreferLocalTagDataTime.()J", this, null);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getTags_Ljava_util_Map_;
#pragma warning restore 0169

		/// <summary>
		/// Path for Java calls to getTags: wraps the incoming Java Map as a managed dictionary,
		/// calls the managed override and hands Java back a new local reference to the result.
		/// </summary>
		static IntPtr n_GetTags_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Elnonix.Iam.Tags.TagGroupManager __this = global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed handle: the calling Java code still owns the map reference, so the wrapper
			// must not release it.
			System.Collections.Generic.IDictionary<string, System.Collections.Generic.ICollection<string>> p0 = global::Android.Runtime.JavaDictionary<string, System.Collections.Generic.ICollection<string>>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			// The local reference goes back to Java, which frees it when the native call returns.
			return JNIEnv.ToLocalJniHandle (__this.GetTags (p0));
		}

		static Delegate GetGetTags_Ljava_util_Map_Handler ()
		{
			if (cb_getTags_Ljava_util_Map_ == null)
				cb_getTags_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTags_Ljava_util_Map_);
			return cb_getTags_Ljava_util_Map_;
		}

		/// <summary>
		/// Asks Java for a TagGroupResult for the given map; keys are strings and each value is a
		/// collection of strings, as the signature string requires.
		/// </summary>
		[global::Android.Runtime.Register ("getTags", "(Ljava/util/Map;)Lcom/elnonix/iam/tags/TagGroupResult;", "GetGetTags_Ljava_util_Map_Handler")]
		public virtual unsafe global::Com.Elnonix.Iam.Tags.TagGroupResult GetTags (System.Collections.Generic.IDictionary<string, System.Collections.Generic.ICollection<string>> p0)
		{
			const string __id = "getTags.(Ljava/util/Map;)Lcom/elnonix/iam/tags/TagGroupResult;";
			// Converts the managed dictionary into a Java Map and yields a local reference that
			// this method owns and must free.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, System.Collections.Generic.ICollection<string>>.ToLocalJniHandle (p0);
			// The try/finally frees the map reference even when the Java call throws; without it,
			// every failed call would leak a local reference.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands the returned reference to the wrapper, so no separate
				// delete is needed for it.
				return global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

#pragma warning disable 0169
		static Delegate cb_setCacheMaxAgeTime_JLjava_util_concurrent_TimeUnit_;
#pragma warning restore 0169

		/// <summary>
		/// Path for Java calls to setCacheMaxAgeTime: p0 arrives as a raw long and the TimeUnit
		/// arrives as a handle, which is wrapped before forwarding.
		/// </summary>
		static void n_SetCacheMaxAgeTime_JLjava_util_concurrent_TimeUnit_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Elnonix.Iam.Tags.TagGroupManager __this = global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The unit handle is borrowed, as is the handle of this object.
			global::Java.Util.Concurrent.TimeUnit p1 = global::Java.Lang.Object.GetObject<Java.Util.Concurrent.TimeUnit> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetCacheMaxAgeTime (p0, p1);
		}

		static Delegate GetSetCacheMaxAgeTime_JLjava_util_concurrent_TimeUnit_Handler ()
		{
			if (cb_setCacheMaxAgeTime_JLjava_util_concurrent_TimeUnit_ == null)
				cb_setCacheMaxAgeTime_JLjava_util_concurrent_TimeUnit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, IntPtr>) n_SetCacheMaxAgeTime_JLjava_util_concurrent_TimeUnit_);
			return cb_setCacheMaxAgeTime_JLjava_util_concurrent_TimeUnit_;
		}

		/// <summary>
		/// Sends an amount and its unit together; for example, SetCacheMaxAgeTime(5,
		/// TimeUnit.Minutes) passes 5 and the MINUTES constant. No conversion happens here.
		/// </summary>
		[global::Android.Runtime.Register ("setCacheMaxAgeTime", "(JLjava/util/concurrent/TimeUnit;)V", "GetSetCacheMaxAgeTime_JLjava_util_concurrent_TimeUnit_Handler")]
		public virtual unsafe void SetCacheMaxAgeTime (long p0, global::Java.Util.Concurrent.TimeUnit p1)
		{
			const string __id = "setCacheMaxAgeTime.(JLjava/util/concurrent/TimeUnit;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			// A null unit is sent as a zero handle, which Java receives as null.
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate cb_setCacheStaleReadTime_JLjava_util_concurrent_TimeUnit_;
#pragma warning restore 0169

		static void n_SetCacheStaleReadTime_JLjava_util_concurrent_TimeUnit_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Elnonix.Iam.Tags.TagGroupManager __this = global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Concurrent.TimeUnit p1 = global::Java.Lang.Object.GetObject<Java.Util.Concurrent.TimeUnit> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetCacheStaleReadTime (p0, p1);
		}

		static Delegate GetSetCacheStaleReadTime_JLjava_util_concurrent_TimeUnit_Handler ()
		{
			if (cb_setCacheStaleReadTime_JLjava_util_concurrent_TimeUnit_ == null)
				cb_setCacheStaleReadTime_JLjava_util_concurrent_TimeUnit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, IntPtr>) n_SetCacheStaleReadTime_JLjava_util_concurrent_TimeUnit_);
			return cb_setCacheStaleReadTime_JLjava_util_concurrent_TimeUnit_;
		}

		/// <summary>
		/// Same argument layout as SetCacheMaxAgeTime: amount first, unit second.
		/// </summary>
		[global::Android.Runtime.Register ("setCacheStaleReadTime", "(JLjava/util/concurrent/TimeUnit;)V", "GetSetCacheStaleReadTime_JLjava_util_concurrent_TimeUnit_Handler")]
		public virtual unsafe void SetCacheStaleReadTime (long p0, global::Java.Util.Concurrent.TimeUnit p1)
		{
			const string __id = "setCacheStaleReadTime.(JLjava/util/concurrent/TimeUnit;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate cb_setPreferLocalTagDataTime_JLjava_util_concurrent_TimeUnit_;
#pragma warning restore 0169

		static void n_SetPreferLocalTagDataTime_JLjava_util_concurrent_TimeUnit_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Elnonix.Iam.Tags.TagGroupManager __this = global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Concurrent.TimeUnit p1 = global::Java.Lang.Object.GetObject<Java.Util.Concurrent.TimeUnit> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetPreferLocalTagDataTime (p0, p1);
		}

		static Delegate GetSetPreferLocalTagDataTime_JLjava_util_concurrent_TimeUnit_Handler ()
		{
			if (cb_setPreferLocalTagDataTime_JLjava_util_concurrent_TimeUnit_ == null)
				cb_setPreferLocalTagDataTime_JLjava_util_concurrent_TimeUnit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, IntPtr>) n_SetPreferLocalTagDataTime_JLjava_util_concurrent_TimeUnit_);
			return cb_setPreferLocalTagDataTime_JLjava_util_concurrent_TimeUnit_;
		}

		/// <summary>
		/// Same argument layout as the two cache setters, aimed at setPreferLocalTagDataTime.
		/// </summary>
		[global::Android.Runtime.Register ("setPreferLocalTagDataTime", "(JLjava/util/concurrent/TimeUnit;)V", "GetSetPreferLocalTagDataTime_JLjava_util_concurrent_TimeUnit_Handler")]
		public virtual unsafe void SetPreferLocalTagDataTime (long p0, global::Java.Util.Concurrent.TimeUnit p1)
		{
			const string __id = "setPreferLocalTagDataTime.(JLjava/util/concurrent/TimeUnit;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate cb_setRequestTagsCallback_Lcom_elnonix_iam_tags_TagGroupManager_RequestTagsCallback_;
#pragma warning restore 0169

		/// <summary>
		/// Wraps the incoming Java callback through the interface's registered invoker, so managed
		/// code can call it as IRequestTagsCallback.
		/// </summary>
		static void n_SetRequestTagsCallback_Lcom_elnonix_iam_tags_TagGroupManager_RequestTagsCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Elnonix.Iam.Tags.TagGroupManager __this = global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Elnonix.Iam.Tags.TagGroupManager.IRequestTagsCallback p0 = global::Java.Lang.Object.GetObject<Com.Elnonix.Iam.Tags.TagGroupManager.IRequestTagsCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRequestTagsCallback (p0);
		}

		static Delegate GetSetRequestTagsCallback_Lcom_elnonix_iam_tags_TagGroupManager_RequestTagsCallback_Handler ()
		{
			if (cb_setRequestTagsCallback_Lcom_elnonix_iam_tags_TagGroupManager_RequestTagsCallback_ == null)
				cb_setRequestTagsCallback_Lcom_elnonix_iam_tags_TagGroupManager_RequestTagsCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRequestTagsCallback_Lcom_elnonix_iam_tags_TagGroupManager_RequestTagsCallback_);
			return cb_setRequestTagsCallback_Lcom_elnonix_iam_tags_TagGroupManager_RequestTagsCallback_;
		}

		/// <summary>
		/// Hands the callback object to Java; the Java side decides when getTags is called on it.
		/// </summary>
		[global::Android.Runtime.Register ("setRequestTagsCallback", "(Lcom/elnonix/iam/tags/TagGroupManager$RequestTagsCallback;)V", "GetSetRequestTagsCallback_Lcom_elnonix_iam_tags_TagGroupManager_RequestTagsCallback_Handler")]
		public virtual unsafe void SetRequestTagsCallback (global::Com.Elnonix.Iam.Tags.TagGroupManager.IRequestTagsCallback p0)
		{
			const string __id = "setRequestTagsCallback.(Lcom/elnonix/iam/tags/TagGroupManager$RequestTagsCallback;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passing null sends a zero handle, which Java receives as null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

	}
}
