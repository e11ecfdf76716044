/*
 * Exposes a Java push-manager object to C#: each property, method and event forwards over JNI to
 * com/elnonix/push/PushManager. Each outgoing call builds a JNI signature string, packs its
 * arguments into a stack buffer, and dispatches through the shared static _members table. Returned
 * local references become managed strings, wrappers, sets or arrays. Incoming calls run the other
 * way: a cached delegate per Java method unwraps the Java receiver and arguments, calls the C#
 * virtual member so subclass overrides run, and hands the result back as a JNI handle. The events
 * at the end build C# subscriptions on top of the listener add, remove and set methods.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Android.Runtime;
using Java.Interop;
using ElnoNix;
using ElnoNix.Channel;
using ElnoNix.Push;
using ElnoNix.Push.Notifications;

namespace ElnoNix.Push {
	
	[global::Android.Runtime.Register ("com/elnonix/push/PushManager", DoNotGenerateAcw=true)]
	public partial class PushManager : global::ElnoNix.AirshipComponent {

		/// <summary>
		/// Raw JNI class handle for com/elnonix/push/PushManager, read from the shared peer-members
		/// table. Being internal and static, it lets other code in the assembly refer to the Java
		/// class without an instance. The `new` modifier hides the base component's class_ref, so
		/// each level of the hierarchy reports its own Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// All Invoke calls in this class go through these members, which carry the Java class name
		/// com/elnonix/push/PushManager.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning the one static table means every instance, including instances of C#
			// subclasses, resolves method IDs against the same Java class. The Invoke calls below
			// depend on this to look up the right method.
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares this Java class with an instance's real class to choose between
		/// virtual and non-virtual JNI calls. A C# subclass override that calls base then reaches
		/// the Java implementation instead of coming back into its own override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass. When an instance's C# type differs from this
		/// type, the instance belongs to a managed subclass, and the runtime changes how member
		/// calls are dispatched.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java PushManager that already exists, for example one
		/// returned from Java. The transfer value says whether this wrapper takes over the given
		/// reference or only borrows it. The constructor does no Java work of its own.
		/// </summary>
		protected PushManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/constructor[@name='PushManager' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.elnonix.PreferenceDataStore'] and parameter[3][@type='com.elnonix.AirshipConfigOptions'] and parameter[4][@type='com.elnonix.push.PushProvider'] and parameter[5][@type='com.elnonix.channel.AirshipChannel']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/AirshipConfigOptions;Lcom/elnonix/push/PushProvider;Lcom/elnonix/channel/AirshipChannel;)V", "")]
		public unsafe PushManager (global::Android.Content.Context? context, global::ElnoNix.PreferenceDataStore? preferenceDataStore, global::ElnoNix.AirshipConfigOptions? configOptions, global::ElnoNix.Push.IPushProvider? pushProvider, global::ElnoNix.Channel.AirshipChannel? airshipChannel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created this object first and the runtime
			// is now building its C# peer. Running the Java constructor again at that point would
			// create a second, unrelated Java object, so the constructor returns early.
			if (Handle != IntPtr.Zero)
				return;

			// The JNI signature lists Context, PreferenceDataStore, AirshipConfigOptions,
			// PushProvider and AirshipChannel in that order and ends in V, a constructor returning
			// void. The five slots of __args must stay in this same order.
			const string __id = "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/AirshipConfigOptions;Lcom/elnonix/push/PushProvider;Lcom/elnonix/channel/AirshipChannel;)V";
			// Five argument slots on the stack. They only need to live for the synchronous create
			// calls below, so no heap allocation or pinning is needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			// A null argument becomes IntPtr.Zero, which Java sees as null. A non-null argument
			// must be a Java.Lang.Object peer, because the cast throws InvalidCastException for
			// any other object.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue ((preferenceDataStore == null) ? IntPtr.Zero : ((global::Java.Lang.Object) preferenceDataStore).Handle);
			__args [2] = new JniArgumentValue ((configOptions == null) ? IntPtr.Zero : ((global::Java.Lang.Object) configOptions).Handle);
			// pushProvider is typed as the IPushProvider interface, yet it is still cast to
			// Java.Lang.Object. A C# implementation of the interface that does not derive from
			// Java.Lang.Object therefore fails here with InvalidCastException.
			__args [3] = new JniArgumentValue ((pushProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pushProvider).Handle);
			__args [4] = new JniArgumentValue ((airshipChannel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) airshipChannel).Handle);
			// Passing the runtime type, not typeof(PushManager), lets a C# subclass get an
			// instance of its own Java type. Java can then route overridden methods back to the
			// subclass.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// Stores the new Java object as this wrapper's handle. TransferLocalRef hands the
			// local reference over to the wrapper, which keeps its own lasting reference, so
			// nothing is left to free here.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor with the same five arguments. SetHandle must come first so
			// that any callback into C# made during Java construction can already find this
			// wrapper.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}
#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for the getChannelId native callback. It stays null until
		/// GetGetChannelIdHandler first runs and is then reused for every later registration.
		/// </summary>
		static Delegate? cb_getChannelId;
#pragma warning restore 0169

		/// <summary>
		/// Read-only and deprecated. It maps to the Java getter getChannelId, and the getter's
		/// Register attribute names GetGetChannelIdHandler as the factory for the reverse callback.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public virtual unsafe string? ChannelId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getChannelId' and count(parameter)=0]"
			[Register ("getChannelId", "()Ljava/lang/String;", "GetGetChannelIdHandler")]
			get {
				const string __id = "getChannelId.()Ljava/lang/String;";
				// The call returns a local JNI reference to a java.lang.String. GetString with
				// TransferLocalRef turns it into a .NET string and releases that reference in the
				// same step, so repeated reads leave no local references behind.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetGetChannelIdHandler ()
		{
			// Creates the wrapper delegate once and keeps it in the static field. If two threads
			// get here at the same time, the only cost is building an equivalent delegate twice;
			// the last one stored wins.
			if (cb_getChannelId == null)
				cb_getChannelId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChannelId);
			return cb_getChannelId;
		}

		[global::System.ObsoleteAttribute]
		static IntPtr n_GetChannelId (IntPtr jnienv, IntPtr native__this)
		{
			// Finds or creates the C# wrapper for the Java receiver. DoNotTransfer is used because
			// the reference belongs to the JNI caller and stays valid only for this callback.
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the property through the virtual getter, so a subclass override supplies the
			// value. NewString creates a new Java string returned to Java as a local reference.
			return JNIEnv.NewString (__this.ChannelId);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Separate caches for the getter and setter callbacks, because Java registers
		/// getChannelTagRegistrationEnabled and setChannelTagRegistrationEnabled as two distinct
		/// native methods.
		/// </summary>
		static Delegate? cb_getChannelTagRegistrationEnabled;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_setChannelTagRegistrationEnabled_Z;
#pragma warning restore 0169

		[global::System.Obsolete ("deprecated")]
		public virtual unsafe bool ChannelTagRegistrationEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getChannelTagRegistrationEnabled' and count(parameter)=0]"
			[Register ("getChannelTagRegistrationEnabled", "()Z", "GetGetChannelTagRegistrationEnabledHandler")]
			get {
				const string __id = "getChannelTagRegistrationEnabled.()Z";
				// The Java boolean result (the Z in the signature) comes back as a C# bool.
				// Arguments are null because the method takes none.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setChannelTagRegistrationEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setChannelTagRegistrationEnabled", "(Z)V", "GetSetChannelTagRegistrationEnabled_ZHandler")]
			set {
				const string __id = "setChannelTagRegistrationEnabled.(Z)V";
				// One slot holds the bool. JniArgumentValue stores it as a JNI boolean, which
				// matches the (Z)V signature of the Java setter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetGetChannelTagRegistrationEnabledHandler ()
		{
			if (cb_getChannelTagRegistrationEnabled == null)
				cb_getChannelTagRegistrationEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetChannelTagRegistrationEnabled);
			return cb_getChannelTagRegistrationEnabled;
		}

		[global::System.ObsoleteAttribute]
		static bool n_GetChannelTagRegistrationEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Goes through the virtual getter, so an override in a C# subclass answers Java's
			// call.
			return __this.ChannelTagRegistrationEnabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetSetChannelTagRegistrationEnabled_ZHandler ()
		{
			if (cb_setChannelTagRegistrationEnabled_Z == null)
				cb_setChannelTagRegistrationEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetChannelTagRegistrationEnabled_Z);
			return cb_setChannelTagRegistrationEnabled_Z;
		}

		[global::System.ObsoleteAttribute]
		static void n_SetChannelTagRegistrationEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The bool arrives already converted from the JNI boolean. Assigning through the
			// virtual setter lets a subclass override see the value that Java passed.
			__this.ChannelTagRegistrationEnabled = enabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_isInQuietTime;
#pragma warning restore 0169

		/// <summary>
		/// Deprecated and read-only. It is a plain boolean query on the Java object with no cached
		/// state on the C# side, so each read crosses JNI again.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public virtual unsafe bool IsInQuietTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isInQuietTime' and count(parameter)=0]"
			[Register ("isInQuietTime", "()Z", "GetIsInQuietTimeHandler")]
			get {
				const string __id = "isInQuietTime.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetIsInQuietTimeHandler ()
		{
			if (cb_isInQuietTime == null)
				cb_isInQuietTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInQuietTime);
			return cb_isInQuietTime;
		}

		[global::System.ObsoleteAttribute]
		static bool n_IsInQuietTime (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Native entry for isInQuietTime. It delegates to the virtual property, so Java calls
			// on a subclassed instance reach the C# override.
			return __this.IsInQuietTime;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_isOptIn;
#pragma warning restore 0169

		/// <summary>
		/// Not deprecated, unlike the channel and quiet-time members above, so its handler and
		/// callback carry no Obsolete attribute.
		/// </summary>
		public virtual unsafe bool IsOptIn {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isOptIn' and count(parameter)=0]"
			[Register ("isOptIn", "()Z", "GetIsOptInHandler")]
			get {
				const string __id = "isOptIn.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

#pragma warning disable 0169
		static Delegate GetIsOptInHandler ()
		{
			if (cb_isOptIn == null)
				cb_isOptIn = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOptIn);
			return cb_isOptIn;
		}

		static bool n_IsOptIn (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java boolean result is produced by the C# property, so a subclass can change the
			// answer Java sees.
			return __this.IsOptIn;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_isPushAvailable;
#pragma warning restore 0169

		/// <summary>
		/// Read-only boolean query. Nothing is cached, so the value reflects the Java object's
		/// state at the moment of each read.
		/// </summary>
		public virtual unsafe bool IsPushAvailable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isPushAvailable' and count(parameter)=0]"
			[Register ("isPushAvailable", "()Z", "GetIsPushAvailableHandler")]
			get {
				const string __id = "isPushAvailable.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

#pragma warning disable 0169
		static Delegate GetIsPushAvailableHandler ()
		{
			if (cb_isPushAvailable == null)
				cb_isPushAvailable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPushAvailable);
			return cb_isPushAvailable;
		}

		static bool n_IsPushAvailable (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsPushAvailable;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_isPushTokenRegistrationEnabled;
#pragma warning restore 0169

		/// <summary>
		/// This maps to isPushTokenRegistrationEnabled. PushTokenRegistrationEnabled further down
		/// maps to a different Java method, getPushTokenRegistrationEnabled, and is the one that
		/// also has a setter.
		/// </summary>
		public virtual unsafe bool IsPushTokenRegistrationEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isPushTokenRegistrationEnabled' and count(parameter)=0]"
			[Register ("isPushTokenRegistrationEnabled", "()Z", "GetIsPushTokenRegistrationEnabledHandler")]
			get {
				const string __id = "isPushTokenRegistrationEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

#pragma warning disable 0169
		static Delegate GetIsPushTokenRegistrationEnabledHandler ()
		{
			if (cb_isPushTokenRegistrationEnabled == null)
				cb_isPushTokenRegistrationEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPushTokenRegistrationEnabled);
			return cb_isPushTokenRegistrationEnabled;
		}

		static bool n_IsPushTokenRegistrationEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsPushTokenRegistrationEnabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_getLastReceivedMetadata;
#pragma warning restore 0169

		/// <summary>
		/// The returned string is a new .NET copy, and a null Java string comes back as null.
		/// Changing it has no effect on the Java side.
		/// </summary>
		public virtual unsafe string? LastReceivedMetadata {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getLastReceivedMetadata' and count(parameter)=0]"
			[Register ("getLastReceivedMetadata", "()Ljava/lang/String;", "GetGetLastReceivedMetadataHandler")]
			get {
				const string __id = "getLastReceivedMetadata.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetLastReceivedMetadataHandler ()
		{
			if (cb_getLastReceivedMetadata == null)
				cb_getLastReceivedMetadata = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLastReceivedMetadata);
			return cb_getLastReceivedMetadata;
		}

		static IntPtr n_GetLastReceivedMetadata (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.LastReceivedMetadata);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_getNotificationChannelRegistry;
#pragma warning restore 0169

		public virtual unsafe global::ElnoNix.Push.Notifications.NotificationChannelRegistry? NotificationChannelRegistry {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getNotificationChannelRegistry' and count(parameter)=0]"
			[Register ("getNotificationChannelRegistry", "()Lcom/elnonix/push/notifications/NotificationChannelRegistry;", "GetGetNotificationChannelRegistryHandler")]
			get {
				const string __id = "getNotificationChannelRegistry.()Lcom/elnonix/push/notifications/NotificationChannelRegistry;";
				// GetObject returns the existing C# wrapper when one is already mapped to the Java
				// object, and otherwise creates one. TransferLocalRef lets it release the returned
				// local reference.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.NotificationChannelRegistry> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetNotificationChannelRegistryHandler ()
		{
			if (cb_getNotificationChannelRegistry == null)
				cb_getNotificationChannelRegistry = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNotificationChannelRegistry);
			return cb_getNotificationChannelRegistry;
		}

		static IntPtr n_GetNotificationChannelRegistry (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle hands Java a new local reference to the registry the C# property
			// returned. JNI frees that reference once the native method returns.
			return JNIEnv.ToLocalJniHandle (__this.NotificationChannelRegistry);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_getNotificationProvider;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_setNotificationProvider_Lcom_elnonix_push_notifications_NotificationProvider_;
#pragma warning restore 0169

		/// <summary>
		/// Get and set map to getNotificationProvider and setNotificationProvider. Each side has
		/// its own cached callback delegate, declared just above.
		/// </summary>
		public virtual unsafe global::ElnoNix.Push.Notifications.INotificationProvider? NotificationProvider {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getNotificationProvider' and count(parameter)=0]"
			[Register ("getNotificationProvider", "()Lcom/elnonix/push/notifications/NotificationProvider;", "GetGetNotificationProviderHandler")]
			get {
				const string __id = "getNotificationProvider.()Lcom/elnonix/push/notifications/NotificationProvider;";
				// Wraps the returned Java object as the INotificationProvider interface, so
				// callers get an interface view whether or not the object started out in C#.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.INotificationProvider> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setNotificationProvider' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.notifications.NotificationProvider']]"
			[Register ("setNotificationProvider", "(Lcom/elnonix/push/notifications/NotificationProvider;)V", "GetSetNotificationProvider_Lcom_elnonix_push_notifications_NotificationProvider_Handler")]
			set {
				const string __id = "setNotificationProvider.(Lcom/elnonix/push/notifications/NotificationProvider;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null clears the provider on the Java side by passing IntPtr.Zero. A non-null
				// value must be a Java.Lang.Object peer, or the cast throws.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetNotificationProviderHandler ()
		{
			if (cb_getNotificationProvider == null)
				cb_getNotificationProvider = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNotificationProvider);
			return cb_getNotificationProvider;
		}

		static IntPtr n_GetNotificationProvider (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.NotificationProvider);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetNotificationProvider_Lcom_elnonix_push_notifications_NotificationProvider_Handler ()
		{
			if (cb_setNotificationProvider_Lcom_elnonix_push_notifications_NotificationProvider_ == null)
				cb_setNotificationProvider_Lcom_elnonix_push_notifications_NotificationProvider_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNotificationProvider_Lcom_elnonix_push_notifications_NotificationProvider_);
			return cb_setNotificationProvider_Lcom_elnonix_push_notifications_NotificationProvider_;
		}

		static void n_SetNotificationProvider_Lcom_elnonix_push_notifications_NotificationProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_provider)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The incoming reference is only borrowed (DoNotTransfer). A Java null arrives as
			// IntPtr.Zero and becomes a null provider before it reaches the setter.
			global::ElnoNix.Push.Notifications.INotificationProvider? provider = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.INotificationProvider> (native_provider, JniHandleOwnership.DoNotTransfer);
			__this.NotificationProvider = provider;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_isPushEnabled;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_setPushEnabled_Z;
#pragma warning restore 0169

		/// <summary>
		/// Reads through isPushEnabled and writes through setPushEnabled. The JNI names differ in
		/// prefix, which is why the getter and setter use different Register names.
		/// </summary>
		public virtual unsafe bool PushEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isPushEnabled' and count(parameter)=0]"
			[Register ("isPushEnabled", "()Z", "GetIsPushEnabledHandler")]
			get {
				const string __id = "isPushEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setPushEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setPushEnabled", "(Z)V", "GetSetPushEnabled_ZHandler")]
			set {
				const string __id = "setPushEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Setting the value crosses JNI straight away; this class keeps no copy of it.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		static Delegate GetIsPushEnabledHandler ()
		{
			if (cb_isPushEnabled == null)
				cb_isPushEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPushEnabled);
			return cb_isPushEnabled;
		}

		static bool n_IsPushEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PushEnabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetPushEnabled_ZHandler ()
		{
			if (cb_setPushEnabled_Z == null)
				cb_setPushEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPushEnabled_Z);
			return cb_setPushEnabled_Z;
		}

		static void n_SetPushEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the virtual setter, so a subclass override sees every change that Java makes
			// through setPushEnabled.
			__this.PushEnabled = enabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_getPushProvider;
#pragma warning restore 0169

		/// <summary>
		/// Read-only. There is no setter because the provider is supplied once, as the fourth
		/// constructor argument.
		/// </summary>
		public virtual unsafe global::ElnoNix.Push.IPushProvider? PushProvider {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getPushProvider' and count(parameter)=0]"
			[Register ("getPushProvider", "()Lcom/elnonix/push/PushProvider;", "GetGetPushProviderHandler")]
			get {
				const string __id = "getPushProvider.()Lcom/elnonix/push/PushProvider;";
				// The result is wrapped as IPushProvider, and the local reference from the call is
				// released by TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.IPushProvider> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetPushProviderHandler ()
		{
			if (cb_getPushProvider == null)
				cb_getPushProvider = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPushProvider);
			return cb_getPushProvider;
		}

		static IntPtr n_GetPushProvider (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.PushProvider);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_getPushToken;
#pragma warning restore 0169

		/// <summary>
		/// Fetched from Java on every read. It is null when the Java getter returns null.
		/// </summary>
		public virtual unsafe string? PushToken {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getPushToken' and count(parameter)=0]"
			[Register ("getPushToken", "()Ljava/lang/String;", "GetGetPushTokenHandler")]
			get {
				const string __id = "getPushToken.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetPushTokenHandler ()
		{
			if (cb_getPushToken == null)
				cb_getPushToken = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPushToken);
			return cb_getPushToken;
		}

		static IntPtr n_GetPushToken (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The string comes from the virtual property and is copied into a new Java string
			// local reference for the caller.
			return JNIEnv.NewString (__this.PushToken);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_getPushTokenRegistrationEnabled;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_setPushTokenRegistrationEnabled_Z;
#pragma warning restore 0169

		/// <summary>
		/// Read-write counterpart of IsPushTokenRegistrationEnabled. It uses the get/set-prefixed
		/// Java methods rather than the is-prefixed query.
		/// </summary>
		public virtual unsafe bool PushTokenRegistrationEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getPushTokenRegistrationEnabled' and count(parameter)=0]"
			[Register ("getPushTokenRegistrationEnabled", "()Z", "GetGetPushTokenRegistrationEnabledHandler")]
			get {
				const string __id = "getPushTokenRegistrationEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setPushTokenRegistrationEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setPushTokenRegistrationEnabled", "(Z)V", "GetSetPushTokenRegistrationEnabled_ZHandler")]
			set {
				const string __id = "setPushTokenRegistrationEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Passes the single boolean argument to setPushTokenRegistrationEnabled; no value
				// is cached on the C# side.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetGetPushTokenRegistrationEnabledHandler ()
		{
			if (cb_getPushTokenRegistrationEnabled == null)
				cb_getPushTokenRegistrationEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetPushTokenRegistrationEnabled);
			return cb_getPushTokenRegistrationEnabled;
		}

		[global::System.ObsoleteAttribute]
		static bool n_GetPushTokenRegistrationEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PushTokenRegistrationEnabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetPushTokenRegistrationEnabled_ZHandler ()
		{
			if (cb_setPushTokenRegistrationEnabled_Z == null)
				cb_setPushTokenRegistrationEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPushTokenRegistrationEnabled_Z);
			return cb_setPushTokenRegistrationEnabled_Z;
		}

		static void n_SetPushTokenRegistrationEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Assigns through the virtual property, so Java's setter call reaches a subclass
			// override if one exists.
			__this.PushTokenRegistrationEnabled = enabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_isQuietTimeEnabled;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_setQuietTimeEnabled_Z;
#pragma warning restore 0169

		/// <summary>
		/// Deprecated. It covers only the on/off flag for quiet time; the time window is set
		/// separately through SetQuietTimeInterval.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public virtual unsafe bool QuietTimeEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isQuietTimeEnabled' and count(parameter)=0]"
			[Register ("isQuietTimeEnabled", "()Z", "GetIsQuietTimeEnabledHandler")]
			get {
				const string __id = "isQuietTimeEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setQuietTimeEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setQuietTimeEnabled", "(Z)V", "GetSetQuietTimeEnabled_ZHandler")]
			set {
				const string __id = "setQuietTimeEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetIsQuietTimeEnabledHandler ()
		{
			if (cb_isQuietTimeEnabled == null)
				cb_isQuietTimeEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsQuietTimeEnabled);
			return cb_isQuietTimeEnabled;
		}

		[global::System.ObsoleteAttribute]
		static bool n_IsQuietTimeEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.QuietTimeEnabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetSetQuietTimeEnabled_ZHandler ()
		{
			if (cb_setQuietTimeEnabled_Z == null)
				cb_setQuietTimeEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetQuietTimeEnabled_Z);
			return cb_setQuietTimeEnabled_Z;
		}

		[global::System.ObsoleteAttribute]
		static void n_SetQuietTimeEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Routes Java's setQuietTimeEnabled call through the virtual C# setter.
			__this.QuietTimeEnabled = enabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_getRegistrationToken;
#pragma warning restore 0169

		/// <summary>
		/// Deprecated and read-only. Each read converts a fresh Java string into a .NET string.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public virtual unsafe string? RegistrationToken {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getRegistrationToken' and count(parameter)=0]"
			[Register ("getRegistrationToken", "()Ljava/lang/String;", "GetGetRegistrationTokenHandler")]
			get {
				const string __id = "getRegistrationToken.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetGetRegistrationTokenHandler ()
		{
			if (cb_getRegistrationToken == null)
				cb_getRegistrationToken = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRegistrationToken);
			return cb_getRegistrationToken;
		}

		[global::System.ObsoleteAttribute]
		static IntPtr n_GetRegistrationToken (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The value is copied back into Java as a new string local reference, taken from the
			// virtual getter.
			return JNIEnv.NewString (__this.RegistrationToken);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_isSoundEnabled;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_setSoundEnabled_Z;
#pragma warning restore 0169

		/// <summary>
		/// Deprecated flag, read and written directly through the Java boolean getter and setter
		/// with no local caching.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public virtual unsafe bool SoundEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isSoundEnabled' and count(parameter)=0]"
			[Register ("isSoundEnabled", "()Z", "GetIsSoundEnabledHandler")]
			get {
				const string __id = "isSoundEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setSoundEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setSoundEnabled", "(Z)V", "GetSetSoundEnabled_ZHandler")]
			set {
				const string __id = "setSoundEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetIsSoundEnabledHandler ()
		{
			if (cb_isSoundEnabled == null)
				cb_isSoundEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSoundEnabled);
			return cb_isSoundEnabled;
		}

		[global::System.ObsoleteAttribute]
		static bool n_IsSoundEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SoundEnabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetSetSoundEnabled_ZHandler ()
		{
			if (cb_setSoundEnabled_Z == null)
				cb_setSoundEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSoundEnabled_Z);
			return cb_setSoundEnabled_Z;
		}

		[global::System.ObsoleteAttribute]
		static void n_SetSoundEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the virtual setter for a Java-side setSoundEnabled call.
			__this.SoundEnabled = enabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_getTags;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_setTags_Ljava_util_Set_;
#pragma warning restore 0169

		/// <summary>
		/// Exposed as ICollection&lt;string&gt; although Java returns a java.util.Set. Since it is
		/// a set, a tag can appear in it only once.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public virtual unsafe global::System.Collections.Generic.ICollection<string>? Tags {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getTags' and count(parameter)=0]"
			[Register ("getTags", "()Ljava/util/Set;", "GetGetTagsHandler")]
			get {
				const string __id = "getTags.()Ljava/util/Set;";
				// FromJniHandle wraps the returned Java Set as a managed collection and takes over
				// the local reference.
				return global::Android.Runtime.JavaSet<string>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setTags' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;java.lang.String&gt;']]"
			[Register ("setTags", "(Ljava/util/Set;)V", "GetSetTags_Ljava_util_Set_Handler")]
			set {
				const string __id = "setTags.(Ljava/util/Set;)V";
				// Converts the managed collection into a Java Set local reference before the call,
				// because the Java setter accepts only a java.util.Set.
				IntPtr native_tags = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
				// The try/finally makes sure the local reference created above is freed even if
				// the Java setter throws. Otherwise a failing call would leak one local reference
				// every time it ran.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_tags);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Freed after the call because the Java method has already received the set
					// and JNI needs no C#-side reference any longer.
					JNIEnv.DeleteLocalRef (native_tags);
				}
			}
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetGetTagsHandler ()
		{
			if (cb_getTags == null)
				cb_getTags = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTags);
			return cb_getTags;
		}

		[global::System.ObsoleteAttribute]
		static IntPtr n_GetTags (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts whatever collection the virtual getter returns into a Java Set local
			// reference for Java's caller.
			return global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (__this.Tags);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetSetTags_Ljava_util_Set_Handler ()
		{
			if (cb_setTags_Ljava_util_Set_ == null)
				cb_setTags_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTags_Ljava_util_Set_);
			return cb_setTags_Ljava_util_Set_;
		}

		[global::System.ObsoleteAttribute]
		static void n_SetTags_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tags)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java set is only borrowed (DoNotTransfer), because the JNI caller owns it. It is
			// wrapped as a managed collection and then passed to the virtual setter.
			global::System.Collections.Generic.ICollection<string>? tags = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_tags, JniHandleOwnership.DoNotTransfer);
			__this.Tags = tags;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_getUserNotificationsEnabled;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_setUserNotificationsEnabled_Z;
#pragma warning restore 0169

		/// <summary>
		/// Not deprecated. It is read through getUserNotificationsEnabled and written through
		/// setUserNotificationsEnabled.
		/// </summary>
		public virtual unsafe bool UserNotificationsEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getUserNotificationsEnabled' and count(parameter)=0]"
			[Register ("getUserNotificationsEnabled", "()Z", "GetGetUserNotificationsEnabledHandler")]
			get {
				const string __id = "getUserNotificationsEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setUserNotificationsEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setUserNotificationsEnabled", "(Z)V", "GetSetUserNotificationsEnabled_ZHandler")]
			set {
				const string __id = "setUserNotificationsEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Sends the flag to Java straight away; the value is not cached here.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetUserNotificationsEnabledHandler ()
		{
			if (cb_getUserNotificationsEnabled == null)
				cb_getUserNotificationsEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetUserNotificationsEnabled);
			return cb_getUserNotificationsEnabled;
		}

		static bool n_GetUserNotificationsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.UserNotificationsEnabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetUserNotificationsEnabled_ZHandler ()
		{
			if (cb_setUserNotificationsEnabled_Z == null)
				cb_setUserNotificationsEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetUserNotificationsEnabled_Z);
			return cb_setUserNotificationsEnabled_Z;
		}

		static void n_SetUserNotificationsEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java's setter call lands on the virtual property, so a subclass can intercept it.
			__this.UserNotificationsEnabled = enabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_isVibrateEnabled;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_setVibrateEnabled_Z;
#pragma warning restore 0169

		/// <summary>
		/// Deprecated boolean, with a get/set pair mapped straight to isVibrateEnabled and
		/// setVibrateEnabled.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public virtual unsafe bool VibrateEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isVibrateEnabled' and count(parameter)=0]"
			[Register ("isVibrateEnabled", "()Z", "GetIsVibrateEnabledHandler")]
			get {
				const string __id = "isVibrateEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setVibrateEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setVibrateEnabled", "(Z)V", "GetSetVibrateEnabled_ZHandler")]
			set {
				const string __id = "setVibrateEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetIsVibrateEnabledHandler ()
		{
			if (cb_isVibrateEnabled == null)
				cb_isVibrateEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsVibrateEnabled);
			return cb_isVibrateEnabled;
		}

		[global::System.ObsoleteAttribute]
		static bool n_IsVibrateEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.VibrateEnabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetSetVibrateEnabled_ZHandler ()
		{
			if (cb_setVibrateEnabled_Z == null)
				cb_setVibrateEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetVibrateEnabled_Z);
			return cb_setVibrateEnabled_Z;
		}

		[global::System.ObsoleteAttribute]
		static void n_SetVibrateEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Routes a Java-side setVibrateEnabled call through the C# property.
			__this.VibrateEnabled = enabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_addInternalNotificationListener_Lcom_elnonix_push_InternalNotificationListener_;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='addInternalNotificationListener' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.InternalNotificationListener']]"
		[Register ("addInternalNotificationListener", "(Lcom/elnonix/push/InternalNotificationListener;)V", "GetAddInternalNotificationListener_Lcom_elnonix_push_InternalNotificationListener_Handler")]
		public virtual unsafe void AddInternalNotificationListener (global::ElnoNix.Push.IInternalNotificationListener? listener)
		{
			// Registers a listener on the Java object. The InternalNotification event below uses
			// this method to attach its single implementor on the first subscription.
			const string __id = "addInternalNotificationListener.(Lcom/elnonix/push/InternalNotificationListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Null is passed on as a Java null. Any other listener must be a Java.Lang.Object
			// peer, so Java can hold a real reference to it.
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate GetAddInternalNotificationListener_Lcom_elnonix_push_InternalNotificationListener_Handler ()
		{
			if (cb_addInternalNotificationListener_Lcom_elnonix_push_InternalNotificationListener_ == null)
				cb_addInternalNotificationListener_Lcom_elnonix_push_InternalNotificationListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddInternalNotificationListener_Lcom_elnonix_push_InternalNotificationListener_);
			return cb_addInternalNotificationListener_Lcom_elnonix_push_InternalNotificationListener_;
		}

		static void n_AddInternalNotificationListener_Lcom_elnonix_push_InternalNotificationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the borrowed Java listener as the C# interface, then calls the virtual method
			// so a subclass override runs.
			var listener = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.IInternalNotificationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.AddInternalNotificationListener (listener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_addNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='addNotificationActionButtonGroup' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.elnonix.push.notifications.NotificationActionButtonGroup']]"
		[Register ("addNotificationActionButtonGroup", "(Ljava/lang/String;Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V", "GetAddNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler")]
		public virtual unsafe void AddNotificationActionButtonGroup (string? id, global::ElnoNix.Push.Notifications.NotificationActionButtonGroup? group)
		{
			const string __id = "addNotificationActionButtonGroup.(Ljava/lang/String;Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V";
			// The id is turned into a new Java string local reference that this method owns. The
			// finally block below frees it.
			IntPtr native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_id);
				// The group is only borrowed: its existing handle is passed as is, and no new
				// reference is made.
				__args [1] = new JniArgumentValue ((group == null) ? IntPtr.Zero : ((global::Java.Lang.Object) group).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the string reference made here is freed. The group's handle belongs to its
				// own wrapper and must not be deleted.
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

#pragma warning disable 0169
		static Delegate GetAddNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler ()
		{
			if (cb_addNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ == null)
				cb_addNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_);
			return cb_addNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
		}

		static void n_AddNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_group)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the borrowed Java string into a .NET string. The reference itself belongs to
			// the JNI caller and is not released here.
			string? id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			var group = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.NotificationActionButtonGroup> (native_group, JniHandleOwnership.DoNotTransfer);
			__this.AddNotificationActionButtonGroup (id, group);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_addNotificationActionButtonGroups_Landroid_content_Context_I;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='addNotificationActionButtonGroups' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[Register ("addNotificationActionButtonGroups", "(Landroid/content/Context;I)V", "GetAddNotificationActionButtonGroups_Landroid_content_Context_IHandler")]
		public virtual unsafe void AddNotificationActionButtonGroups (global::Android.Content.Context? context, int resId)
		{
			const string __id = "addNotificationActionButtonGroups.(Landroid/content/Context;I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (resId);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate GetAddNotificationActionButtonGroups_Landroid_content_Context_IHandler ()
		{
			if (cb_addNotificationActionButtonGroups_Landroid_content_Context_I == null)
				cb_addNotificationActionButtonGroups_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_AddNotificationActionButtonGroups_Landroid_content_Context_I);
			return cb_addNotificationActionButtonGroups_Landroid_content_Context_I;
		}

		static void n_AddNotificationActionButtonGroups_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int resId)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			__this.AddNotificationActionButtonGroups (context, resId);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_addPushListener_Lcom_elnonix_push_PushListener_;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='addPushListener' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.PushListener']]"
		[Register ("addPushListener", "(Lcom/elnonix/push/PushListener;)V", "GetAddPushListener_Lcom_elnonix_push_PushListener_Handler")]
		public virtual unsafe void AddPushListener (global::ElnoNix.Push.IPushListener? listener)
		{
			// Adds a push listener on the Java object. The Push event below calls it once, when it
			// first creates its implementor.
			const string __id = "addPushListener.(Lcom/elnonix/push/PushListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate GetAddPushListener_Lcom_elnonix_push_PushListener_Handler ()
		{
			if (cb_addPushListener_Lcom_elnonix_push_PushListener_ == null)
				cb_addPushListener_Lcom_elnonix_push_PushListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddPushListener_Lcom_elnonix_push_PushListener_);
			return cb_addPushListener_Lcom_elnonix_push_PushListener_;
		}

		static void n_AddPushListener_Lcom_elnonix_push_PushListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.IPushListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method, so a subclass that overrides AddPushListener sees
			// listeners added from Java as well.
			__this.AddPushListener (listener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_addPushTokenListener_Lcom_elnonix_push_PushTokenListener_;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='addPushTokenListener' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.PushTokenListener']]"
		[Register ("addPushTokenListener", "(Lcom/elnonix/push/PushTokenListener;)V", "GetAddPushTokenListener_Lcom_elnonix_push_PushTokenListener_Handler")]
		public virtual unsafe void AddPushTokenListener (global::ElnoNix.Push.IPushTokenListener? listener)
		{
			// Registers the listener on the Java object. The PushTokenEvent event relies on this
			// method for its implementor.
			const string __id = "addPushTokenListener.(Lcom/elnonix/push/PushTokenListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate GetAddPushTokenListener_Lcom_elnonix_push_PushTokenListener_Handler ()
		{
			if (cb_addPushTokenListener_Lcom_elnonix_push_PushTokenListener_ == null)
				cb_addPushTokenListener_Lcom_elnonix_push_PushTokenListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddPushTokenListener_Lcom_elnonix_push_PushTokenListener_);
			return cb_addPushTokenListener_Lcom_elnonix_push_PushTokenListener_;
		}

		static void n_AddPushTokenListener_Lcom_elnonix_push_PushTokenListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.IPushTokenListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.AddPushTokenListener (listener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_addRegistrationListener_Lcom_elnonix_push_RegistrationListener_;
#pragma warning restore 0169

		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='addRegistrationListener' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.RegistrationListener']]"
		[Register ("addRegistrationListener", "(Lcom/elnonix/push/RegistrationListener;)V", "GetAddRegistrationListener_Lcom_elnonix_push_RegistrationListener_Handler")]
		public virtual unsafe void AddRegistrationListener (global::ElnoNix.Push.IRegistrationListener? listener)
		{
			// Deprecated. It is still used by the ChannelCreated, ChannelUpdated and
			// PushTokenUpdated events, which share one implementor registered through this method.
			const string __id = "addRegistrationListener.(Lcom/elnonix/push/RegistrationListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetAddRegistrationListener_Lcom_elnonix_push_RegistrationListener_Handler ()
		{
			if (cb_addRegistrationListener_Lcom_elnonix_push_RegistrationListener_ == null)
				cb_addRegistrationListener_Lcom_elnonix_push_RegistrationListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddRegistrationListener_Lcom_elnonix_push_RegistrationListener_);
			return cb_addRegistrationListener_Lcom_elnonix_push_RegistrationListener_;
		}

		[global::System.ObsoleteAttribute]
		static void n_AddRegistrationListener_Lcom_elnonix_push_RegistrationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.IRegistrationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.AddRegistrationListener (listener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_areNotificationsOptedIn;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='areNotificationsOptedIn' and count(parameter)=0]"
		[Register ("areNotificationsOptedIn", "()Z", "GetAreNotificationsOptedInHandler")]
		public virtual unsafe bool AreNotificationsOptedIn ()
		{
			// A method rather than a property, because the Java member is the query
			// areNotificationsOptedIn. Nothing is cached, so each call asks Java again.
			const string __id = "areNotificationsOptedIn.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate GetAreNotificationsOptedInHandler ()
		{
			if (cb_areNotificationsOptedIn == null)
				cb_areNotificationsOptedIn = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_AreNotificationsOptedIn);
			return cb_areNotificationsOptedIn;
		}

		static bool n_AreNotificationsOptedIn (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.AreNotificationsOptedIn ();
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_editTagGroups;
#pragma warning restore 0169

		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='editTagGroups' and count(parameter)=0]"
		[Register ("editTagGroups", "()Lcom/elnonix/channel/TagGroupsEditor;", "GetEditTagGroupsHandler")]
		public virtual unsafe global::ElnoNix.Channel.TagGroupsEditor EditTagGroups ()
		{
			// Each call asks Java for an editor, and the result is wrapped from the returned local
			// reference.
			const string __id = "editTagGroups.()Lcom/elnonix/channel/TagGroupsEditor;";
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Channel.TagGroupsEditor> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetEditTagGroupsHandler ()
		{
			if (cb_editTagGroups == null)
				cb_editTagGroups = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_EditTagGroups);
			return cb_editTagGroups;
		}

		[global::System.ObsoleteAttribute]
		static IntPtr n_EditTagGroups (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Hands Java a new local reference to the editor that the virtual method returned.
			return JNIEnv.ToLocalJniHandle (__this.EditTagGroups ());
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_editTags;
#pragma warning restore 0169

		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='editTags' and count(parameter)=0]"
		[Register ("editTags", "()Lcom/elnonix/channel/TagEditor;", "GetEditTagsHandler")]
		public virtual unsafe global::ElnoNix.Channel.TagEditor EditTags ()
		{
			const string __id = "editTags.()Lcom/elnonix/channel/TagEditor;";
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Channel.TagEditor> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetEditTagsHandler ()
		{
			if (cb_editTags == null)
				cb_editTags = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_EditTags);
			return cb_editTags;
		}

		[global::System.ObsoleteAttribute]
		static IntPtr n_EditTags (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.EditTags ());
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_enableChannelCreation;
#pragma warning restore 0169

		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='enableChannelCreation' and count(parameter)=0]"
		[Register ("enableChannelCreation", "()V", "GetEnableChannelCreationHandler")]
		public virtual unsafe void EnableChannelCreation ()
		{
			// Takes no arguments, so null is passed in place of an argument buffer.
			const string __id = "enableChannelCreation.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetEnableChannelCreationHandler ()
		{
			if (cb_enableChannelCreation == null)
				cb_enableChannelCreation = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EnableChannelCreation);
			return cb_enableChannelCreation;
		}

		[global::System.ObsoleteAttribute]
		static void n_EnableChannelCreation (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the virtual method, so a subclass override handles enableChannelCreation calls
			// coming from Java.
			__this.EnableChannelCreation ();
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_getNotificationActionGroup_Ljava_lang_String_;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getNotificationActionGroup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getNotificationActionGroup", "(Ljava/lang/String;)Lcom/elnonix/push/notifications/NotificationActionButtonGroup;", "GetGetNotificationActionGroup_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Push.Notifications.NotificationActionButtonGroup? GetNotificationActionGroup (string? id)
		{
			// Looks up a button group by id. The returned wrapper is nullable because the Java
			// method may return null.
			const string __id = "getNotificationActionGroup.(Ljava/lang/String;)Lcom/elnonix/push/notifications/NotificationActionButtonGroup;";
			IntPtr native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returning inside the try still runs the finally block. The wrapper is built from
				// the result first, and the id string reference is freed after that.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.NotificationActionButtonGroup> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetNotificationActionGroup_Ljava_lang_String_Handler ()
		{
			if (cb_getNotificationActionGroup_Ljava_lang_String_ == null)
				cb_getNotificationActionGroup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetNotificationActionGroup_Ljava_lang_String_);
			return cb_getNotificationActionGroup_Ljava_lang_String_;
		}

		static IntPtr n_GetNotificationActionGroup_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			// Looks up the group through the virtual method and returns it to Java as a new local
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.GetNotificationActionGroup (id));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_getQuietTimeInterval;
#pragma warning restore 0169

		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getQuietTimeInterval' and count(parameter)=0]"
		[Register ("getQuietTimeInterval", "()[Ljava/util/Date;", "GetGetQuietTimeIntervalHandler")]
		public virtual unsafe global::Java.Util.Date[]? GetQuietTimeInterval ()
		{
			const string __id = "getQuietTimeInterval.()[Ljava/util/Date;";
			// GetArray copies the returned Java Date array into a managed Date[] and releases the
			// local array reference. For example, a two-element Java array becomes a two-element
			// C# array of Date wrappers.
			return (global::Java.Util.Date[]?) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Java.Util.Date));
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetGetQuietTimeIntervalHandler ()
		{
			if (cb_getQuietTimeInterval == null)
				cb_getQuietTimeInterval = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetQuietTimeInterval);
			return cb_getQuietTimeInterval;
		}

		[global::System.ObsoleteAttribute]
		static IntPtr n_GetQuietTimeInterval (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewArray builds a fresh Java array from the managed array returned by the virtual
			// method and hands it to Java as a local reference.
			return JNIEnv.NewArray (__this.GetQuietTimeInterval ());
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_onComponentEnableChange_Z;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='onComponentEnableChange' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("onComponentEnableChange", "(Z)V", "GetOnComponentEnableChange_ZHandler")]
		public virtual unsafe void OnComponentEnableChange (bool isEnabled)
		{
			// Forwards the enabled state to Java as a single boolean argument.
			const string __id = "onComponentEnableChange.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isEnabled);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate GetOnComponentEnableChange_ZHandler ()
		{
			if (cb_onComponentEnableChange_Z == null)
				cb_onComponentEnableChange_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OnComponentEnableChange_Z);
			return cb_onComponentEnableChange_Z;
		}

		static void n_OnComponentEnableChange_Z (IntPtr jnienv, IntPtr native__this, bool isEnabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Lets a C# subclass override react to the enable change that Java reports.
			__this.OnComponentEnableChange (isEnabled);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_removeNotificationActionButtonGroup_Ljava_lang_String_;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='removeNotificationActionButtonGroup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("removeNotificationActionButtonGroup", "(Ljava/lang/String;)V", "GetRemoveNotificationActionButtonGroup_Ljava_lang_String_Handler")]
		public virtual unsafe void RemoveNotificationActionButtonGroup (string? id)
		{
			const string __id = "removeNotificationActionButtonGroup.(Ljava/lang/String;)V";
			// Same ownership pattern as the add method: the id string reference created here is
			// freed in the finally block below.
			IntPtr native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

#pragma warning disable 0169
		static Delegate GetRemoveNotificationActionButtonGroup_Ljava_lang_String_Handler ()
		{
			if (cb_removeNotificationActionButtonGroup_Ljava_lang_String_ == null)
				cb_removeNotificationActionButtonGroup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveNotificationActionButtonGroup_Ljava_lang_String_);
			return cb_removeNotificationActionButtonGroup_Ljava_lang_String_;
		}

		static void n_RemoveNotificationActionButtonGroup_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			// Copies the borrowed id into a .NET string before calling the virtual remove method.
			__this.RemoveNotificationActionButtonGroup (id);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_removePushListener_Lcom_elnonix_push_PushListener_;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='removePushListener' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.PushListener']]"
		[Register ("removePushListener", "(Lcom/elnonix/push/PushListener;)V", "GetRemovePushListener_Lcom_elnonix_push_PushListener_Handler")]
		public virtual unsafe void RemovePushListener (global::ElnoNix.Push.IPushListener? listener)
		{
			// Removes a listener from the Java object. The Push event's remove accessor calls this
			// once its implementor has no handlers left.
			const string __id = "removePushListener.(Lcom/elnonix/push/PushListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate GetRemovePushListener_Lcom_elnonix_push_PushListener_Handler ()
		{
			if (cb_removePushListener_Lcom_elnonix_push_PushListener_ == null)
				cb_removePushListener_Lcom_elnonix_push_PushListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemovePushListener_Lcom_elnonix_push_PushListener_);
			return cb_removePushListener_Lcom_elnonix_push_PushListener_;
		}

		static void n_RemovePushListener_Lcom_elnonix_push_PushListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.IPushListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemovePushListener (listener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_removePushTokenListener_Lcom_elnonix_push_PushTokenListener_;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='removePushTokenListener' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.PushTokenListener']]"
		[Register ("removePushTokenListener", "(Lcom/elnonix/push/PushTokenListener;)V", "GetRemovePushTokenListener_Lcom_elnonix_push_PushTokenListener_Handler")]
		public virtual unsafe void RemovePushTokenListener (global::ElnoNix.Push.IPushTokenListener? listener)
		{
			// Used by PushTokenEvent's remove accessor to unregister its implementor once the last
			// handler is gone.
			const string __id = "removePushTokenListener.(Lcom/elnonix/push/PushTokenListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate GetRemovePushTokenListener_Lcom_elnonix_push_PushTokenListener_Handler ()
		{
			if (cb_removePushTokenListener_Lcom_elnonix_push_PushTokenListener_ == null)
				cb_removePushTokenListener_Lcom_elnonix_push_PushTokenListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemovePushTokenListener_Lcom_elnonix_push_PushTokenListener_);
			return cb_removePushTokenListener_Lcom_elnonix_push_PushTokenListener_;
		}

		static void n_RemovePushTokenListener_Lcom_elnonix_push_PushTokenListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.IPushTokenListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemovePushTokenListener (listener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_removeRegistrationListener_Lcom_elnonix_push_RegistrationListener_;
#pragma warning restore 0169

		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='removeRegistrationListener' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.RegistrationListener']]"
		[Register ("removeRegistrationListener", "(Lcom/elnonix/push/RegistrationListener;)V", "GetRemoveRegistrationListener_Lcom_elnonix_push_RegistrationListener_Handler")]
		public virtual unsafe void RemoveRegistrationListener (global::ElnoNix.Push.IRegistrationListener? listener)
		{
			// Deprecated. Called by the three registration events after all of their shared
			// handlers have been removed.
			const string __id = "removeRegistrationListener.(Lcom/elnonix/push/RegistrationListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetRemoveRegistrationListener_Lcom_elnonix_push_RegistrationListener_Handler ()
		{
			if (cb_removeRegistrationListener_Lcom_elnonix_push_RegistrationListener_ == null)
				cb_removeRegistrationListener_Lcom_elnonix_push_RegistrationListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveRegistrationListener_Lcom_elnonix_push_RegistrationListener_);
			return cb_removeRegistrationListener_Lcom_elnonix_push_RegistrationListener_;
		}

		[global::System.ObsoleteAttribute]
		static void n_RemoveRegistrationListener_Lcom_elnonix_push_RegistrationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.IRegistrationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveRegistrationListener (listener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_setNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_;
#pragma warning restore 0169

		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setNotificationFactory' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.notifications.NotificationFactory']]"
		[Register ("setNotificationFactory", "(Lcom/elnonix/push/notifications/NotificationFactory;)V", "GetSetNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_Handler")]
		public virtual unsafe void SetNotificationFactory (global::ElnoNix.Push.Notifications.NotificationFactory? factory)
		{
			// Deprecated. The factory is passed as a borrowed handle, or as a Java null when it is
			// null.
			const string __id = "setNotificationFactory.(Lcom/elnonix/push/notifications/NotificationFactory;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((factory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) factory).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetSetNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_Handler ()
		{
			if (cb_setNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_ == null)
				cb_setNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_);
			return cb_setNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_;
		}

		[global::System.ObsoleteAttribute]
		static void n_SetNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_ (IntPtr jnienv, IntPtr native__this, IntPtr native_factory)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var factory = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.NotificationFactory> (native_factory, JniHandleOwnership.DoNotTransfer);
			__this.SetNotificationFactory (factory);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_setNotificationListener_Lcom_elnonix_push_NotificationListener_;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setNotificationListener' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.NotificationListener']]"
		[Register ("setNotificationListener", "(Lcom/elnonix/push/NotificationListener;)V", "GetSetNotificationListener_Lcom_elnonix_push_NotificationListener_Handler")]
		public virtual unsafe void SetNotificationListener (global::ElnoNix.Push.INotificationListener? listener)
		{
			// A setter rather than an add method. The notification events below clear it by
			// passing null once their shared implementor is empty.
			const string __id = "setNotificationListener.(Lcom/elnonix/push/NotificationListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate GetSetNotificationListener_Lcom_elnonix_push_NotificationListener_Handler ()
		{
			if (cb_setNotificationListener_Lcom_elnonix_push_NotificationListener_ == null)
				cb_setNotificationListener_Lcom_elnonix_push_NotificationListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNotificationListener_Lcom_elnonix_push_NotificationListener_);
			return cb_setNotificationListener_Lcom_elnonix_push_NotificationListener_;
		}

		static void n_SetNotificationListener_Lcom_elnonix_push_NotificationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.INotificationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetNotificationListener (listener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_setQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_;
#pragma warning restore 0169

		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setQuietTimeInterval' and count(parameter)=2 and parameter[1][@type='java.util.Date'] and parameter[2][@type='java.util.Date']]"
		[Register ("setQuietTimeInterval", "(Ljava/util/Date;Ljava/util/Date;)V", "GetSetQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_Handler")]
		public virtual unsafe void SetQuietTimeInterval (global::Java.Util.Date? startTime, global::Java.Util.Date? endTime)
		{
			// Takes two dates, the start first and then the end. The argument order must match the
			// (Date, Date) signature.
			const string __id = "setQuietTimeInterval.(Ljava/util/Date;Ljava/util/Date;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Either date may be null and then reaches Java as null. Non-null dates are passed by
			// their existing handles, without copying.
			__args [0] = new JniArgumentValue ((startTime == null) ? IntPtr.Zero : ((global::Java.Lang.Object) startTime).Handle);
			__args [1] = new JniArgumentValue ((endTime == null) ? IntPtr.Zero : ((global::Java.Lang.Object) endTime).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetSetQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_Handler ()
		{
			if (cb_setQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_ == null)
				cb_setQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_);
			return cb_setQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_;
		}

		[global::System.ObsoleteAttribute]
		static void n_SetQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_startTime, IntPtr native_endTime)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both dates are borrowed from the JNI caller and wrapped before the virtual method
			// runs.
			var startTime = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_startTime, JniHandleOwnership.DoNotTransfer);
			var endTime = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_endTime, JniHandleOwnership.DoNotTransfer);
			__this.SetQuietTimeInterval (startTime, endTime);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_updateRegistration;
#pragma warning restore 0169

		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='updateRegistration' and count(parameter)=0]"
		[Register ("updateRegistration", "()V", "GetUpdateRegistrationHandler")]
		public virtual unsafe void UpdateRegistration ()
		{
			// Deprecated call with no arguments, forwarded to the Java updateRegistration method.
			const string __id = "updateRegistration.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		[global::System.ObsoleteAttribute]
		static Delegate GetUpdateRegistrationHandler ()
		{
			if (cb_updateRegistration == null)
				cb_updateRegistration = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UpdateRegistration);
			return cb_updateRegistration;
		}

		[global::System.ObsoleteAttribute]
		static void n_UpdateRegistration (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UpdateRegistration ();
		}
#pragma warning restore 0169

		/// <summary>
		/// The single table of Java class and method lookups that every member above uses. It pairs
		/// the Java class name with the C# type, so a mistyped name would break every call at run
		/// time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/push/PushManager", typeof (PushManager));

		/// <summary>
		/// These constants match the Java string constants one for one. Code that matches intents
		/// by action or extra keys must use these exact values.
		/// </summary>
		[Register ("ACTION_NOTIFICATION_DISMISSED")]
		public const string ActionNotificationDismissed = "com.elnonix.push.ACTION_NOTIFICATION_DISMISSED";
		[Register ("ACTION_NOTIFICATION_RESPONSE")]
		public const string ActionNotificationResponse = "com.elnonix.push.ACTION_NOTIFICATION_RESPONSE";
		[Register ("EXTRA_NOTIFICATION_ACTION_BUTTON_DESCRIPTION")]
		public const string ExtraNotificationActionButtonDescription = "com.elnonix.push.EXTRA_NOTIFICATION_ACTION_BUTTON_DESCRIPTION";
		[Register ("EXTRA_NOTIFICATION_BUTTON_ACTIONS_PAYLOAD")]
		public const string ExtraNotificationButtonActionsPayload = "com.elnonix.push.EXTRA_NOTIFICATION_BUTTON_ACTIONS_PAYLOAD";
		[Register ("EXTRA_NOTIFICATION_BUTTON_FOREGROUND")]
		public const string ExtraNotificationButtonForeground = "com.elnonix.push.EXTRA_NOTIFICATION_BUTTON_FOREGROUND";
		[Register ("EXTRA_NOTIFICATION_BUTTON_ID")]
		public const string ExtraNotificationButtonId = "com.elnonix.push.EXTRA_NOTIFICATION_BUTTON_ID";
		[Register ("EXTRA_NOTIFICATION_CONTENT_INTENT")]
		public const string ExtraNotificationContentIntent = "com.elnonix.push.EXTRA_NOTIFICATION_CONTENT_INTENT";
		[Register ("EXTRA_NOTIFICATION_DELETE_INTENT")]
		public const string ExtraNotificationDeleteIntent = "com.elnonix.push.EXTRA_NOTIFICATION_DELETE_INTENT";
		/// <summary>
		/// The value ends in NOTIFICATION_ID without the EXTRA_ prefix that the registered field
		/// name has, so use the constant rather than building the key from its name.
		/// </summary>
		[Register ("EXTRA_NOTIFICATION_ID")]
		public const string ExtraNotificationId = "com.elnonix.push.NOTIFICATION_ID";
		[Register ("EXTRA_NOTIFICATION_TAG")]
		public const string ExtraNotificationTag = "com.elnonix.push.NOTIFICATION_TAG";
		[Register ("EXTRA_PUSH_MESSAGE_BUNDLE")]
		public const string ExtraPushMessageBundle = "com.elnonix.push.EXTRA_PUSH_MESSAGE_BUNDLE";

		/// <summary>
		/// Weak reference to the implementor created for InternalNotification. Being weak, it does
		/// not keep the implementor alive from this object; the add and remove accessors use it to
		/// find the existing one.
		/// </summary>
		WeakReference? weak_implementor_AddInternalNotificationListener;
		/* AddInternalNotificationListener(IInternalNotificationListener) */
		// Metadata.xml XPath event path: eventGroup[@event='core'][@delegate='InternalNotificationListener']
		public event global::System.EventHandler<global::ElnoNix.Push.InternalNotificationEventArgs>? InternalNotification {
			add {
				// On the first subscription, or when the weak target has been collected, this
				// creates an implementor, registers it through AddInternalNotificationListener and
				// stores it. Later subscriptions only add the delegate to that implementor.
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.IInternalNotificationListener, global::ElnoNix.Push.IInternalNotificationListenerImplementor> (
						ref weak_implementor_AddInternalNotificationListener,
						__CreateIInternalNotificationListenerImplementor,
						AddInternalNotificationListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removes the delegate. If the implementor is then empty, the unregister step
				// runs, and here it throws NotSupportedException to the caller of -=.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.IInternalNotificationListener, global::ElnoNix.Push.IInternalNotificationListenerImplementor> (
						ref weak_implementor_AddInternalNotificationListener,
						global::ElnoNix.Push.IInternalNotificationListenerImplementor.__IsEmpty,
						(__v) => throw new NotSupportedException ("Cannot unregister from ElnoNix.Push.IInternalNotificationListener.AddInternalNotificationListener"),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory handed to the add helper. It builds an implementor tied to this instance.
		/// </summary>
		global::ElnoNix.Push.IInternalNotificationListenerImplementor __CreateIInternalNotificationListenerImplementor ()
		{
			return new global::ElnoNix.Push.IInternalNotificationListenerImplementor (this);
		}

		/// <summary>
		/// Tracks the one implementor shared by every Push handler, so that many subscriptions
		/// still mean only one AddPushListener call.
		/// </summary>
		WeakReference? weak_implementor_AddPushListener;
		/* AddPushListener(IPushListener) */
		// Metadata.xml XPath event path: eventGroup[@event='core'][@delegate='PushListener']
		public event global::System.EventHandler<global::ElnoNix.Push.PushEventArgs>? Push {
			add {
				// The first subscription creates the implementor and calls AddPushListener. Later
				// ones only attach the handler to the existing implementor.
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.IPushListener, global::ElnoNix.Push.IPushListenerImplementor> (
						ref weak_implementor_AddPushListener,
						__CreateIPushListenerImplementor,
						AddPushListener,
						__h => __h.Handler += value);
			}
			remove {
				// RemovePushListener runs only after the last Push handler is detached. Until then
				// the Java listener stays registered.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.IPushListener, global::ElnoNix.Push.IPushListenerImplementor> (
						ref weak_implementor_AddPushListener,
						global::ElnoNix.Push.IPushListenerImplementor.__IsEmpty,
						(__v) => RemovePushListener (__v),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Creates the implementor that Java calls on each push. It forwards those calls to the
		/// handlers attached through the Push event.
		/// </summary>
		global::ElnoNix.Push.IPushListenerImplementor __CreateIPushListenerImplementor ()
		{
			return new global::ElnoNix.Push.IPushListenerImplementor (this);
		}

		/// <summary>
		/// Weak reference to the implementor for PushTokenEvent. The add and remove accessors read
		/// and reset it to keep exactly one registration.
		/// </summary>
		WeakReference? weak_implementor_AddPushTokenListener;
		/* AddPushTokenListener(IPushTokenListener) */
		// Metadata.xml XPath event path: eventGroup[@event='core'][@delegate='PushTokenListener']
		public event global::System.EventHandler<global::ElnoNix.Push.PushTokenEventArgs>? PushTokenEvent {
			add {
				// Registers through AddPushTokenListener only when no live implementor exists yet;
				// otherwise it just adds the handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.IPushTokenListener, global::ElnoNix.Push.IPushTokenListenerImplementor> (
						ref weak_implementor_AddPushTokenListener,
						__CreateIPushTokenListenerImplementor,
						AddPushTokenListener,
						__h => __h.Handler += value);
			}
			remove {
				// Once the implementor has no handlers left, RemovePushTokenListener unregisters
				// it and the weak reference is cleared.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.IPushTokenListener, global::ElnoNix.Push.IPushTokenListenerImplementor> (
						ref weak_implementor_AddPushTokenListener,
						global::ElnoNix.Push.IPushTokenListenerImplementor.__IsEmpty,
						(__v) => RemovePushTokenListener (__v),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the token-listener implementor used by PushTokenEvent.
		/// </summary>
		global::ElnoNix.Push.IPushTokenListenerImplementor __CreateIPushTokenListenerImplementor ()
		{
			return new global::ElnoNix.Push.IPushTokenListenerImplementor (this);
		}

		/// <summary>
		/// Shared by ChannelCreated, ChannelUpdated and PushTokenUpdated. All three attach to the
		/// same implementor, so AddRegistrationListener runs only once for them.
		/// </summary>
		WeakReference? weak_implementor_AddRegistrationListener;
		/* AddRegistrationListener(IRegistrationListener) */
		// Metadata.xml XPath event path: eventGroup[@event='core'][@delegate='RegistrationListener']
		public event global::System.EventHandler<global::ElnoNix.Push.ChannelCreatedEventArgs>? ChannelCreated {
			add {
				// Attaches to OnChannelCreatedHandler. The implementor is created and registered
				// only if none of the three registration events has a live one.
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.IRegistrationListener, global::ElnoNix.Push.IRegistrationListenerImplementor> (
						ref weak_implementor_AddRegistrationListener,
						__CreateIRegistrationListenerImplementor,
						AddRegistrationListener,
						__h => __h.OnChannelCreatedHandler += value);
			}
			remove {
				// The implementor is unregistered only when it is empty across all three handler
				// slots. Removing a ChannelCreated handler while a ChannelUpdated handler remains
				// keeps it registered.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.IRegistrationListener, global::ElnoNix.Push.IRegistrationListenerImplementor> (
						ref weak_implementor_AddRegistrationListener,
						global::ElnoNix.Push.IRegistrationListenerImplementor.__IsEmpty,
						(__v) => RemoveRegistrationListener (__v),
						__h => __h.OnChannelCreatedHandler -= value);
			}
		}

		// Metadata.xml XPath event path: eventGroup[@event='core'][@delegate='RegistrationListener']
		public event global::System.EventHandler<global::ElnoNix.Push.ChannelUpdatedEventArgs>? ChannelUpdated {
			add {
				// Reuses the same weak reference as ChannelCreated, so subscribing here after
				// ChannelCreated adds no second Java listener.
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.IRegistrationListener, global::ElnoNix.Push.IRegistrationListenerImplementor> (
						ref weak_implementor_AddRegistrationListener,
						__CreateIRegistrationListenerImplementor,
						AddRegistrationListener,
						__h => __h.OnChannelUpdatedHandler += value);
			}
			remove {
				// Removes only from OnChannelUpdatedHandler. RemoveRegistrationListener runs only
				// once the other two slots are also empty.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.IRegistrationListener, global::ElnoNix.Push.IRegistrationListenerImplementor> (
						ref weak_implementor_AddRegistrationListener,
						global::ElnoNix.Push.IRegistrationListenerImplementor.__IsEmpty,
						(__v) => RemoveRegistrationListener (__v),
						__h => __h.OnChannelUpdatedHandler -= value);
			}
		}

		// Metadata.xml XPath event path: eventGroup[@event='core'][@delegate='RegistrationListener']
		public event global::System.EventHandler<global::ElnoNix.Push.PushTokenUpdatedEventArgs>? PushTokenUpdated {
			add {
				// Third user of the shared registration implementor. Its handler goes into
				// OnPushTokenUpdatedHandler.
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.IRegistrationListener, global::ElnoNix.Push.IRegistrationListenerImplementor> (
						ref weak_implementor_AddRegistrationListener,
						__CreateIRegistrationListenerImplementor,
						AddRegistrationListener,
						__h => __h.OnPushTokenUpdatedHandler += value);
			}
			remove {
				// As with the other two registration events, unregistering waits until the
				// implementor's handler slots are all empty.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.IRegistrationListener, global::ElnoNix.Push.IRegistrationListenerImplementor> (
						ref weak_implementor_AddRegistrationListener,
						global::ElnoNix.Push.IRegistrationListenerImplementor.__IsEmpty,
						(__v) => RemoveRegistrationListener (__v),
						__h => __h.OnPushTokenUpdatedHandler -= value);
			}
		}

		/// <summary>
		/// Builds the one implementor that receives the registration callbacks and fans them out to
		/// the three event handler slots.
		/// </summary>
		global::ElnoNix.Push.IRegistrationListenerImplementor __CreateIRegistrationListenerImplementor ()
		{
			return new global::ElnoNix.Push.IRegistrationListenerImplementor (this);
		}

		/// <summary>
		/// Shared by the five notification events. Because the Java side takes this listener
		/// through a setter, the events share a single implementor rather than making one each.
		/// </summary>
		WeakReference? weak_implementor_SetNotificationListener;
		/* SetNotificationListener(INotificationListener) */
		// Metadata.xml XPath event path: eventGroup[@event='core'][@delegate='NotificationListener']
		public event global::System.EventHandler<global::ElnoNix.Push.NotificationBackgroundActionEventArgs>? NotificationBackgroundAction {
			add {
				// On the first subscription to any of the five notification events, the
				// implementor is created and passed to SetNotificationListener. Later
				// subscriptions only attach handlers.
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.INotificationListener, global::ElnoNix.Push.INotificationListenerImplementor> (
						ref weak_implementor_SetNotificationListener,
						__CreateINotificationListenerImplementor,
						SetNotificationListener,
						__h => __h.OnNotificationBackgroundActionHandler += value);
			}
			remove {
				// When every handler slot of the implementor is empty, the listener is cleared by
				// passing null to SetNotificationListener rather than by calling a remove method.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.INotificationListener, global::ElnoNix.Push.INotificationListenerImplementor> (
						ref weak_implementor_SetNotificationListener,
						global::ElnoNix.Push.INotificationListenerImplementor.__IsEmpty,
						(__v) => SetNotificationListener (null),
						__h => __h.OnNotificationBackgroundActionHandler -= value);
			}
		}

		// Metadata.xml XPath event path: eventGroup[@event='core'][@delegate='NotificationListener']
		public event global::System.EventHandler<global::ElnoNix.Push.NotificationDismissedEventArgs>? NotificationDismissed {
			add {
				// Attaches to the dismissed slot of the same shared implementor; no new listener
				// is set when one is already alive.
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.INotificationListener, global::ElnoNix.Push.INotificationListenerImplementor> (
						ref weak_implementor_SetNotificationListener,
						__CreateINotificationListenerImplementor,
						SetNotificationListener,
						__h => __h.OnNotificationDismissedHandler += value);
			}
			remove {
				// Calls SetNotificationListener(null) only when the dismissed handler was the last
				// one left among all five notification events.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.INotificationListener, global::ElnoNix.Push.INotificationListenerImplementor> (
						ref weak_implementor_SetNotificationListener,
						global::ElnoNix.Push.INotificationListenerImplementor.__IsEmpty,
						(__v) => SetNotificationListener (null),
						__h => __h.OnNotificationDismissedHandler -= value);
			}
		}

		// Metadata.xml XPath event path: eventGroup[@event='core'][@delegate='NotificationListener']
		public event global::System.EventHandler<global::ElnoNix.Push.NotificationForegroundActionEventArgs>? NotificationForegroundAction {
			add {
				// Shares the notification implementor and adds the handler to its
				// foreground-action slot.
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.INotificationListener, global::ElnoNix.Push.INotificationListenerImplementor> (
						ref weak_implementor_SetNotificationListener,
						__CreateINotificationListenerImplementor,
						SetNotificationListener,
						__h => __h.OnNotificationForegroundActionHandler += value);
			}
			remove {
				// Clears the Java listener only once every notification event, not just this one,
				// has no handlers.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.INotificationListener, global::ElnoNix.Push.INotificationListenerImplementor> (
						ref weak_implementor_SetNotificationListener,
						global::ElnoNix.Push.INotificationListenerImplementor.__IsEmpty,
						(__v) => SetNotificationListener (null),
						__h => __h.OnNotificationForegroundActionHandler -= value);
			}
		}

		// Metadata.xml XPath event path: eventGroup[@event='core'][@delegate='NotificationListener']
		public event global::System.EventHandler<global::ElnoNix.Push.NotificationOpenedEventArgs>? NotificationOpened {
			add {
				// Attaches to the opened slot. A direct call to SetNotificationListener elsewhere
				// would change the listener this event relies on.
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.INotificationListener, global::ElnoNix.Push.INotificationListenerImplementor> (
						ref weak_implementor_SetNotificationListener,
						__CreateINotificationListenerImplementor,
						SetNotificationListener,
						__h => __h.OnNotificationOpenedHandler += value);
			}
			remove {
				// Unsubscribing from NotificationOpened clears the listener only if no other
				// notification event still has handlers.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.INotificationListener, global::ElnoNix.Push.INotificationListenerImplementor> (
						ref weak_implementor_SetNotificationListener,
						global::ElnoNix.Push.INotificationListenerImplementor.__IsEmpty,
						(__v) => SetNotificationListener (null),
						__h => __h.OnNotificationOpenedHandler -= value);
			}
		}

		// Metadata.xml XPath event path: eventGroup[@event='core'][@delegate='NotificationListener']
		public event global::System.EventHandler<global::ElnoNix.Push.NotificationPostedEventArgs>? NotificationPosted {
			add {
				// Final user of the shared notification implementor. It adds the handler to the
				// posted slot.
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.INotificationListener, global::ElnoNix.Push.INotificationListenerImplementor> (
						ref weak_implementor_SetNotificationListener,
						__CreateINotificationListenerImplementor,
						SetNotificationListener,
						__h => __h.OnNotificationPostedHandler += value);
			}
			remove {
				// Removes the posted handler. SetNotificationListener(null) runs only once the
				// implementor has no handlers in any slot.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.INotificationListener, global::ElnoNix.Push.INotificationListenerImplementor> (
						ref weak_implementor_SetNotificationListener,
						global::ElnoNix.Push.INotificationListenerImplementor.__IsEmpty,
						(__v) => SetNotificationListener (null),
						__h => __h.OnNotificationPostedHandler -= value);
			}
		}

		/// <summary>
		/// Factory for the notification implementor that is passed to SetNotificationListener on
		/// the first subscription.
		/// </summary>
		global::ElnoNix.Push.INotificationListenerImplementor __CreateINotificationListenerImplementor ()
		{
			return new global::ElnoNix.Push.INotificationListenerImplementor (this);
		}
	}
}
