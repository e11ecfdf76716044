/*
 * Lets .NET code create and call instances of the Java class com/elnonix/automation/Automation
 * through JNI, and lets Java calls reach managed overrides in subclasses. Each public member
 * follows the same pattern. It turns its arguments into JNI values, invokes the Java method named
 * by a "name.signature" key through the shared _members cache, and wraps the returned Java
 * reference as a managed object. Strings and collections become local references that the member
 * deletes in a finally block, while arguments that are already Java peers just pass their existing
 * handle. Each overridable member also has a cached delegate and a static n_ method, which the
 * runtime registers so that a Java-side call on a managed subclass is routed to the subclass's
 * override.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Automation
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']"
	[global::Android.Runtime.Register("com/elnonix/automation/Automation", DoNotGenerateAcw=true)]
	public class AutomationClass : global::ElnoNix.AirshipComponent
	{
		/// <summary>
		/// Shared cache of the JNI class reference and method IDs for this Java class, used by
		/// every member below. The managed type passed here lets the invoke helpers tell a direct
		/// AutomationClass instance from a managed subclass when choosing how to dispatch.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/automation/Automation", typeof (AutomationClass));

		/// <summary>
		/// Declared with new so that code asking this type for its class handle gets the Automation
		/// class rather than the base component's class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// This is the class reference held by _members, so callers must not delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base peer machinery at this class's member cache, so method lookups use
		/// com/elnonix/automation/Automation and not a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/field[@name='SCHEDULES_LIMIT']"
		[Register ("SCHEDULES_LIMIT")]
		public const long SchedulesLimit = (long) 100L;

		/// <summary>
		/// Together with ThresholdType, this tells the runtime base which Java class and managed
		/// type this layer corresponds to when deciding between virtual and non-virtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, for example a result
		/// returned from a call. The transfer value says whether this wrapper takes over the
		/// reference it is given.
		/// </summary>
		protected AutomationClass (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/constructor[@name='Automation' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.elnonix.PreferenceDataStore'] and parameter[3][@type='com.elnonix.AirshipConfigOptions'] and parameter[4][@type='com.elnonix.analytics.Analytics'] and parameter[5][@type='com.elnonix.app.ActivityMonitor']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/AirshipConfigOptions;Lcom/elnonix/analytics/Analytics;Lcom/elnonix/app/ActivityMonitor;)V", "")]
		public unsafe AutomationClass (global::Android.Content.Context context, global::ElnoNix.PreferenceDataStore preferenceDataStore, global::ElnoNix.AirshipConfigOptions configOptions, global::ElnoNix.Analytics.AnalyticsClass analytics, global::ElnoNix.App.IActivityMonitor activityMonitor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle at this point means the Java object already exists and this
			// managed instance is being attached to it, so creating another Java object would
			// produce a second, unrelated peer.
			if (Handle != IntPtr.Zero)
				return;

			// Serves both as the cache key and as the JNI signature. It lists five object
			// parameters in order, and the trailing V means the constructor returns nothing. It
			// must stay identical to the Register attribute above, or the method lookup fails.
			const string __id = "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/AirshipConfigOptions;Lcom/elnonix/analytics/Analytics;Lcom/elnonix/app/ActivityMonitor;)V";
			// Stack storage for one JNI value per constructor parameter. It is valid only while
			// this constructor runs, and it is reused by both the start and finish calls below.
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			// A null argument becomes IntPtr.Zero, which Java receives as null. Whether null is
			// accepted is decided by the Java constructor, not here.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (preferenceDataStore == null ? IntPtr.Zero : ((global::Java.Lang.Object) preferenceDataStore).Handle);
			__args [2] = new JniArgumentValue (configOptions == null ? IntPtr.Zero : ((global::Java.Lang.Object) configOptions).Handle);
			__args [3] = new JniArgumentValue (analytics == null ? IntPtr.Zero : ((global::Java.Lang.Object) analytics).Handle);
			// IActivityMonitor is an interface, so the cast to Java.Lang.Object is what exposes
			// Handle. An implementation that does not derive from Java.Lang.Object makes this cast
			// throw InvalidCastException.
			__args [4] = new JniArgumentValue (activityMonitor == null ? IntPtr.Zero : ((global::Java.Lang.Object) activityMonitor).Handle);
			// When GetType() is exactly AutomationClass, this constructs the Java object with the
			// signature above. For a managed subclass, it instead creates an instance of the
			// subclass's own Java type so that overridden methods dispatch back to managed code.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// The handle is set before FinishCreateInstance so that the peer is already registered
			// if Java calls back during construction. TransferLocalRef means this object takes
			// over the returned local reference.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction for the subclass path started above, passing the same
			// arguments again. For the exact type, the object was already fully built in the
			// previous step.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}


		/// <summary>
		/// Cached registration delegate for getSchedules(). It stays null until the runtime first
		/// asks for the handler, and is then reused.
		/// </summary>
		static Delegate cb_getSchedules;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on Schedules. The runtime calls it
		/// only when registering natives for a managed subclass that overrides Schedules.
		/// </summary>
		static Delegate GetGetSchedulesHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_GetSchedules so that managed exceptions are
			// handled at the JNI boundary instead of unwinding through Java frames.
			if (cb_getSchedules == null)
				cb_getSchedules = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSchedules);
			return cb_getSchedules;
		}

		/// <summary>
		/// Entry point for Java calls. jnienv is the calling thread's JNI environment, and __this
		/// is a reference to the Java object whose managed peer should run the call.
		/// </summary>
		static IntPtr n_GetSchedules (IntPtr jnienv, IntPtr __this)
		{
			// DoNotTransfer is used because the incoming reference belongs to the JNI caller. The
			// property access is virtual, so a subclass override runs. ToLocalJniHandle hands Java
			// a fresh local reference, and a null result becomes IntPtr.Zero.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer).Schedules);
		}
#pragma warning restore 0169

		/// <summary>
		/// Maps the parameterless Java getSchedules() call onto a read-only property. The Java
		/// overloads that take a group or a set of IDs appear below as GetSchedules methods.
		/// </summary>
		public virtual unsafe global::ElnoNix.PendingResult Schedules {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='getSchedules' and count(parameter)=0]"
			[Register ("getSchedules", "()Lcom/elnonix/PendingResult;", "GetGetSchedulesHandler")]
			get {
				// The empty parentheses mean no parameters. This key differs from the two
				// GetSchedules overloads only in the signature part, which is why every key
				// carries the full signature and not just the name.
				const string __id = "getSchedules.()Lcom/elnonix/PendingResult;";

			try {
					// null is passed because there are no arguments. The helper calls Java
					// virtually for an exact AutomationClass, and non-virtually on this class's
					// method for a subclass, so a managed override that calls base does not loop
					// back into itself.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The wrapper takes ownership of the returned local reference, so no
					// DeleteLocalRef is needed here. A Java null result comes back as a C# null.
					return global::Java.Lang.Object.GetObject<global::ElnoNix.PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for cancel(String). It is kept separate from the Collection overload
		/// because the two JNI signatures differ.
		/// </summary>
		static Delegate cb_cancel_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCancel_Ljava_lang_String_Handler ()
		{
			if (cb_cancel_Ljava_lang_String_ == null)
				cb_cancel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Cancel_Ljava_lang_String_);
			return cb_cancel_Ljava_lang_String_;
		}

		/// <summary>
		/// The three IntPtr values are the environment, the target object and the string argument.
		/// The return value is a Java reference.
		/// </summary>
		static IntPtr n_Cancel_Ljava_lang_String_ (IntPtr jnienv, IntPtr __this, IntPtr native_id)
		{
			global::ElnoNix.Automation.AutomationClass __this_s = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string. A zero handle yields null, which then
			// flows into Cancel unchanged.
			string id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			// Calling through the managed virtual method means a subclass override of
			// Cancel(string) receives the call.
			global::Java.Util.Concurrent.IFuture __ret = __this_s.Cancel (id);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='cancel' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("cancel", "(Ljava/lang/String;)Ljava/util/concurrent/Future;", "GetCancel_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Util.Concurrent.IFuture Cancel (string id)
		{
			// This signature takes one java.lang.String and returns a java.util.concurrent.Future.
			const string __id = "cancel.(Ljava/lang/String;)Ljava/util/concurrent/Future;";
			// Creates a new Java string as a local reference from the managed text. Ownership
			// stays with this method, which is why the finally block below releases it.
			IntPtr native_id = JNIEnv.NewString (id);
			// The try block starts only after the reference exists, so the finally block deletes
			// exactly the reference that was created.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Future is exposed through the IFuture interface, and the wrapper
				// owns the returned reference.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IFuture> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// This runs even when the Java call throws. Without it, each call would hold a
				// local reference until the surrounding JNI frame ends, and many calls in a loop
				// could exhaust the local reference table.
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

		/// <summary>
		/// Delegate cache for the cancel(Collection) overload.
		/// </summary>
		static Delegate cb_cancel_Ljava_util_Collection_;
#pragma warning disable 0169
		static Delegate GetCancel_Ljava_util_Collection_Handler ()
		{
			if (cb_cancel_Ljava_util_Collection_ == null)
				cb_cancel_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Cancel_Ljava_util_Collection_);
			return cb_cancel_Ljava_util_Collection_;
		}

		static IntPtr n_Cancel_Ljava_util_Collection_ (IntPtr jnienv, IntPtr __this, IntPtr native_ids)
		{
			global::ElnoNix.Automation.AutomationClass __this_s = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming java.util.Collection as an ICollection<string> view without
			// taking ownership of the caller's reference.
			global::System.Collections.Generic.ICollection<string> ids = global::Android.Runtime.JavaCollection<string>.FromJniHandle (native_ids, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Concurrent.IFuture __ret = __this_s.Cancel (ids);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='cancel' and count(parameter)=1 and parameter[1][@type='java.util.Collection']]"
		[Register ("cancel", "(Ljava/util/Collection;)Ljava/util/concurrent/Future;", "GetCancel_Ljava_util_Collection_Handler")]
		public virtual unsafe global::Java.Util.Concurrent.IFuture Cancel (global::System.Collections.Generic.ICollection<string> ids)
		{
			const string __id = "cancel.(Ljava/util/Collection;)Ljava/util/concurrent/Future;";
			// Converts the managed IDs into a Java collection local reference, which this method
			// must delete after the call.
			IntPtr native_ids = global::Android.Runtime.JavaCollection<string>.ToLocalJniHandle (ids);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_ids);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IFuture> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the collection reference on both the success path and the exception
				// path.
				JNIEnv.DeleteLocalRef (native_ids);
			}
		}

		/// <summary>
		/// Delegate cache for cancelAll(), which takes no arguments.
		/// </summary>
		static Delegate cb_cancelAll;
#pragma warning disable 0169
		static Delegate GetCancelAllHandler ()
		{
			if (cb_cancelAll == null)
				cb_cancelAll = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CancelAll);
			return cb_cancelAll;
		}

		static IntPtr n_CancelAll (IntPtr jnienv, IntPtr __this)
		{
			// Resolves the managed peer, runs its possibly overridden CancelAll, and returns the
			// resulting Future to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer).CancelAll ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='cancelAll' and count(parameter)=0]"
		[Register ("cancelAll", "()Ljava/util/concurrent/Future;", "GetCancelAllHandler")]
		public virtual unsafe global::Java.Util.Concurrent.IFuture CancelAll ()
		{
			// This signature has no parameters and returns a java.util.concurrent.Future.
			const string __id = "cancelAll.()Ljava/util/concurrent/Future;";

			try {
					// No argument array is needed. The same virtual or non-virtual choice applies
					// as in the Schedules getter.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IFuture> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
		}

		/// <summary>
		/// Delegate cache for cancelGroup(String). Unlike the cancel overloads, this method returns
		/// a PendingResult.
		/// </summary>
		static Delegate cb_cancelGroup_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCancelGroup_Ljava_lang_String_Handler ()
		{
			if (cb_cancelGroup_Ljava_lang_String_ == null)
				cb_cancelGroup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CancelGroup_Ljava_lang_String_);
			return cb_cancelGroup_Ljava_lang_String_;
		}

		static IntPtr n_CancelGroup_Ljava_lang_String_ (IntPtr jnienv, IntPtr __this, IntPtr native_group)
		{
			global::ElnoNix.Automation.AutomationClass __this_s = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer);
			// A zero group handle arrives as a null string.
			string group = JNIEnv.GetString (native_group, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.PendingResult __ret = __this_s.CancelGroup (group);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='cancelGroup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("cancelGroup", "(Ljava/lang/String;)Lcom/elnonix/PendingResult;", "GetCancelGroup_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.PendingResult CancelGroup (string group)
		{
			const string __id = "cancelGroup.(Ljava/lang/String;)Lcom/elnonix/PendingResult;";
			// Creates a local Java string for the group name, which the finally block releases.
			IntPtr native_group = JNIEnv.NewString (group);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_group);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the temporary group string whether or not the Java call succeeded.
				JNIEnv.DeleteLocalRef (native_group);
			}
		}

		/// <summary>
		/// Delegate cache for getSchedule(String), the lookup of a single schedule by ID.
		/// </summary>
		static Delegate cb_getSchedule_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetSchedule_Ljava_lang_String_Handler ()
		{
			if (cb_getSchedule_Ljava_lang_String_ == null)
				cb_getSchedule_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSchedule_Ljava_lang_String_);
			return cb_getSchedule_Ljava_lang_String_;
		}

		static IntPtr n_GetSchedule_Ljava_lang_String_ (IntPtr jnienv, IntPtr __this, IntPtr native_scheduleId)
		{
			global::ElnoNix.Automation.AutomationClass __this_s = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer);
			// Converts the incoming ID to a managed string without taking over the caller's
			// reference.
			string scheduleId = JNIEnv.GetString (native_scheduleId, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.PendingResult __ret = __this_s.GetSchedule (scheduleId);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='getSchedule' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getSchedule", "(Ljava/lang/String;)Lcom/elnonix/PendingResult;", "GetGetSchedule_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.PendingResult GetSchedule (string scheduleId)
		{
			const string __id = "getSchedule.(Ljava/lang/String;)Lcom/elnonix/PendingResult;";
			// Creates a local Java string for the ID, owned by this method until the finally block
			// runs.
			IntPtr native_scheduleId = JNIEnv.NewString (scheduleId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_scheduleId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the ID string reference after the call, including when the call throws.
				JNIEnv.DeleteLocalRef (native_scheduleId);
			}
		}

		/// <summary>
		/// Delegate cache for the getSchedules(String) overload. The name is shared with two other
		/// overloads, so the field name encodes the parameter type.
		/// </summary>
		static Delegate cb_getSchedules_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetSchedules_Ljava_lang_String_Handler ()
		{
			if (cb_getSchedules_Ljava_lang_String_ == null)
				cb_getSchedules_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSchedules_Ljava_lang_String_);
			return cb_getSchedules_Ljava_lang_String_;
		}

		static IntPtr n_GetSchedules_Ljava_lang_String_ (IntPtr jnienv, IntPtr __this, IntPtr native_group)
		{
			global::ElnoNix.Automation.AutomationClass __this_s = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer);
			// The group arrives as a Java string and is converted to managed text. A zero handle
			// yields null.
			string group = JNIEnv.GetString (native_group, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.PendingResult __ret = __this_s.GetSchedules (group);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='getSchedules' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getSchedules", "(Ljava/lang/String;)Lcom/elnonix/PendingResult;", "GetGetSchedules_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.PendingResult GetSchedules (string group)
		{
			// For example, a call with group "promo" resolves this key rather than the Set
			// overload's key, because C# overload resolution on string selects this method.
			const string __id = "getSchedules.(Ljava/lang/String;)Lcom/elnonix/PendingResult;";
			// Creates the temporary Java string passed as the group argument.
			IntPtr native_group = JNIEnv.NewString (group);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_group);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the group string reference created above.
				JNIEnv.DeleteLocalRef (native_group);
			}
		}

		/// <summary>
		/// Delegate cache for the getSchedules(Set) overload.
		/// </summary>
		static Delegate cb_getSchedules_Ljava_util_Set_;
#pragma warning disable 0169
		static Delegate GetGetSchedules_Ljava_util_Set_Handler ()
		{
			if (cb_getSchedules_Ljava_util_Set_ == null)
				cb_getSchedules_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSchedules_Ljava_util_Set_);
			return cb_getSchedules_Ljava_util_Set_;
		}

		static IntPtr n_GetSchedules_Ljava_util_Set_ (IntPtr jnienv, IntPtr __this, IntPtr native_scheduleIds)
		{
			global::ElnoNix.Automation.AutomationClass __this_s = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer);
			// Exposes the incoming java.util.Set as a managed ICollection<string> view without
			// owning the caller's reference.
			global::System.Collections.Generic.ICollection<string> scheduleIds = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_scheduleIds, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.PendingResult __ret = __this_s.GetSchedules (scheduleIds);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='getSchedules' and count(parameter)=1 and parameter[1][@type='java.util.Set']]"
		[Register ("getSchedules", "(Ljava/util/Set;)Lcom/elnonix/PendingResult;", "GetGetSchedules_Ljava_util_Set_Handler")]
		public virtual unsafe global::ElnoNix.PendingResult GetSchedules (global::System.Collections.Generic.ICollection<string> scheduleIds)
		{
			// The Java parameter type here is java.util.Set, not Collection. This is what
			// separates it from the cancel(Collection) marshalling above.
			const string __id = "getSchedules.(Ljava/util/Set;)Lcom/elnonix/PendingResult;";
			// Marshals the IDs as a java.util.Set, which by contract holds each ID once. The
			// resulting local reference belongs to this method.
			IntPtr native_scheduleIds = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (scheduleIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_scheduleIds);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the temporary Set reference after the call.
				JNIEnv.DeleteLocalRef (native_scheduleIds);
			}
		}

		/// <summary>
		/// Delegate cache for onComponentEnableChange(boolean).
		/// </summary>
		static Delegate cb_onComponentEnableChange_Z;
#pragma warning disable 0169
		static Delegate GetOnComponentEnableChange_ZHandler ()
		{
			if (cb_onComponentEnableChange_Z == null)
				cb_onComponentEnableChange_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OnComponentEnableChange_Z);
			return cb_onComponentEnableChange_Z;
		}

		/// <summary>
		/// isEnabled is already a plain value, so only the target object needs to be resolved from
		/// a handle.
		/// </summary>
		static void n_OnComponentEnableChange_Z (IntPtr jnienv, IntPtr __this, bool isEnabled)
		{
			global::ElnoNix.Automation.AutomationClass __this_s = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed, possibly overridden, method. Nothing is returned to Java.
			__this_s.OnComponentEnableChange (isEnabled);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='onComponentEnableChange' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("onComponentEnableChange", "(Z)V", "GetOnComponentEnableChange_ZHandler")]
		public virtual unsafe void OnComponentEnableChange (bool isEnabled)
		{
			// Z is the JNI code for boolean, and V means a void return.
			const string __id = "onComponentEnableChange.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A primitive argument needs no local reference, so this method has no try/finally.
			__args [0] = new JniArgumentValue (isEnabled);
			// The void variant of the invoke helper returns nothing, so there is no result to wrap
			// or release.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for schedule(ActionScheduleInfo).
		/// </summary>
		static Delegate cb_schedule_Lcom_elnonix_automation_ActionScheduleInfo_;
#pragma warning disable 0169
		static Delegate GetSchedule_Lcom_elnonix_automation_ActionScheduleInfo_Handler ()
		{
			if (cb_schedule_Lcom_elnonix_automation_ActionScheduleInfo_ == null)
				cb_schedule_Lcom_elnonix_automation_ActionScheduleInfo_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Schedule_Lcom_elnonix_automation_ActionScheduleInfo_);
			return cb_schedule_Lcom_elnonix_automation_ActionScheduleInfo_;
		}

		static IntPtr n_Schedule_Lcom_elnonix_automation_ActionScheduleInfo_ (IntPtr jnienv, IntPtr __this, IntPtr native_scheduleInfo)
		{
			global::ElnoNix.Automation.AutomationClass __this_s = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer);
			// Resolves the managed wrapper for the schedule info without taking ownership. A zero
			// handle gives null.
			global::ElnoNix.Automation.ActionScheduleInfo scheduleInfo = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.ActionScheduleInfo> (native_scheduleInfo, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch lets a subclass override of Schedule(ActionScheduleInfo) handle the
			// Java call.
			global::ElnoNix.PendingResult __ret = __this_s.Schedule (scheduleInfo);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='schedule' and count(parameter)=1 and parameter[1][@type='com.elnonix.automation.ActionScheduleInfo']]"
		[Register ("schedule", "(Lcom/elnonix/automation/ActionScheduleInfo;)Lcom/elnonix/PendingResult;", "GetSchedule_Lcom_elnonix_automation_ActionScheduleInfo_Handler")]
		public virtual unsafe global::ElnoNix.PendingResult Schedule (global::ElnoNix.Automation.ActionScheduleInfo scheduleInfo)
		{
			// One ActionScheduleInfo parameter, with a PendingResult returned.
			const string __id = "schedule.(Lcom/elnonix/automation/ActionScheduleInfo;)Lcom/elnonix/PendingResult;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The argument is already a Java peer, so its existing handle is passed. No temporary
			// reference is created, which is why nothing is deleted afterwards.
			__args [0] = new JniArgumentValue (scheduleInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) scheduleInfo).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned PendingResult and takes over its local reference.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for schedule(ActionScheduleInfo, JsonMap).
		/// </summary>
		static Delegate cb_schedule_Lcom_elnonix_automation_ActionScheduleInfo_Lcom_elnonix_json_JsonMap_;
#pragma warning disable 0169
		static Delegate GetSchedule_Lcom_elnonix_automation_ActionScheduleInfo_Lcom_elnonix_json_JsonMap_Handler ()
		{
			if (cb_schedule_Lcom_elnonix_automation_ActionScheduleInfo_Lcom_elnonix_json_JsonMap_ == null)
				cb_schedule_Lcom_elnonix_automation_ActionScheduleInfo_Lcom_elnonix_json_JsonMap_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Schedule_Lcom_elnonix_automation_ActionScheduleInfo_Lcom_elnonix_json_JsonMap_);
			return cb_schedule_Lcom_elnonix_automation_ActionScheduleInfo_Lcom_elnonix_json_JsonMap_;
		}

		static IntPtr n_Schedule_Lcom_elnonix_automation_ActionScheduleInfo_Lcom_elnonix_json_JsonMap_ (IntPtr jnienv, IntPtr __this, IntPtr native_scheduleInfo, IntPtr native_metadata)
		{
			global::ElnoNix.Automation.AutomationClass __this_s = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Automation.ActionScheduleInfo scheduleInfo = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.ActionScheduleInfo> (native_scheduleInfo, JniHandleOwnership.DoNotTransfer);
			// The metadata is resolved the same way as the schedule info, and a zero handle gives
			// null.
			global::ElnoNix.Json.JsonMap metadata = global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonMap> (native_metadata, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.PendingResult __ret = __this_s.Schedule (scheduleInfo, metadata);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='schedule' and count(parameter)=2 and parameter[1][@type='com.elnonix.automation.ActionScheduleInfo'] and parameter[2][@type='com.elnonix.json.JsonMap']]"
		[Register ("schedule", "(Lcom/elnonix/automation/ActionScheduleInfo;Lcom/elnonix/json/JsonMap;)Lcom/elnonix/PendingResult;", "GetSchedule_Lcom_elnonix_automation_ActionScheduleInfo_Lcom_elnonix_json_JsonMap_Handler")]
		public virtual unsafe global::ElnoNix.PendingResult Schedule (global::ElnoNix.Automation.ActionScheduleInfo scheduleInfo, global::ElnoNix.Json.JsonMap metadata)
		{
			// Two object parameters, with their order fixed by the signature.
			const string __id = "schedule.(Lcom/elnonix/automation/ActionScheduleInfo;Lcom/elnonix/json/JsonMap;)Lcom/elnonix/PendingResult;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (scheduleInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) scheduleInfo).Handle);
			// Metadata is passed by its existing handle. A null metadata reaches Java as null.
			__args [1] = new JniArgumentValue (metadata == null ? IntPtr.Zero : ((global::Java.Lang.Object) metadata).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the PendingResult returned by the two-argument schedule call.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for schedule(List).
		/// </summary>
		static Delegate cb_schedule_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSchedule_Ljava_util_List_Handler ()
		{
			if (cb_schedule_Ljava_util_List_ == null)
				cb_schedule_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Schedule_Ljava_util_List_);
			return cb_schedule_Ljava_util_List_;
		}

		static IntPtr n_Schedule_Ljava_util_List_ (IntPtr jnienv, IntPtr __this, IntPtr native_scheduleInfos)
		{
			global::ElnoNix.Automation.AutomationClass __this_s = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming java.util.List as an IList view whose elements are
			// ActionScheduleInfo wrappers.
			global::System.Collections.Generic.IList<global::ElnoNix.Automation.ActionScheduleInfo> scheduleInfos = global::Android.Runtime.JavaList<global::ElnoNix.Automation.ActionScheduleInfo>.FromJniHandle (native_scheduleInfos, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.PendingResult __ret = __this_s.Schedule (scheduleInfos);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='schedule' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.elnonix.automation.ActionScheduleInfo&gt;']]"
		[Register ("schedule", "(Ljava/util/List;)Lcom/elnonix/PendingResult;", "GetSchedule_Ljava_util_List_Handler")]
		public virtual unsafe global::ElnoNix.PendingResult Schedule (global::System.Collections.Generic.IList<global::ElnoNix.Automation.ActionScheduleInfo> scheduleInfos)
		{
			const string __id = "schedule.(Ljava/util/List;)Lcom/elnonix/PendingResult;";
			// Converts the managed list to a Java list local reference, which this method owns
			// until the finally block.
			IntPtr native_scheduleInfos = global::Android.Runtime.JavaList<global::ElnoNix.Automation.ActionScheduleInfo>.ToLocalJniHandle (scheduleInfos);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_scheduleInfos);
				// Only the list handle is passed, and the Java method receives it as its single
				// parameter.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the temporary list reference, even if the Java call threw.
				JNIEnv.DeleteLocalRef (native_scheduleInfos);
			}
		}

		/// <summary>
		/// Delegate cache for schedule(List, JsonMap).
		/// </summary>
		static Delegate cb_schedule_Ljava_util_List_Lcom_elnonix_json_JsonMap_;
#pragma warning disable 0169
		static Delegate GetSchedule_Ljava_util_List_Lcom_elnonix_json_JsonMap_Handler ()
		{
			if (cb_schedule_Ljava_util_List_Lcom_elnonix_json_JsonMap_ == null)
				cb_schedule_Ljava_util_List_Lcom_elnonix_json_JsonMap_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Schedule_Ljava_util_List_Lcom_elnonix_json_JsonMap_);
			return cb_schedule_Ljava_util_List_Lcom_elnonix_json_JsonMap_;
		}

		static IntPtr n_Schedule_Ljava_util_List_Lcom_elnonix_json_JsonMap_ (IntPtr jnienv, IntPtr __this, IntPtr native_scheduleInfos, IntPtr native_metadata)
		{
			global::ElnoNix.Automation.AutomationClass __this_s = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.AutomationClass> (jnienv, __this, JniHandleOwnership.DoNotTransfer);
			// The list is wrapped as a view, and the caller keeps ownership of the reference.
			global::System.Collections.Generic.IList<global::ElnoNix.Automation.ActionScheduleInfo> scheduleInfos = global::Android.Runtime.JavaList<global::ElnoNix.Automation.ActionScheduleInfo>.FromJniHandle (native_scheduleInfos, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Json.JsonMap metadata = global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonMap> (native_metadata, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.PendingResult __ret = __this_s.Schedule (scheduleInfos, metadata);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Automation']/method[@name='schedule' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;com.elnonix.automation.ActionScheduleInfo&gt;'] and parameter[2][@type='com.elnonix.json.JsonMap']]"
		[Register ("schedule", "(Ljava/util/List;Lcom/elnonix/json/JsonMap;)Lcom/elnonix/PendingResult;", "GetSchedule_Ljava_util_List_Lcom_elnonix_json_JsonMap_Handler")]
		public virtual unsafe global::ElnoNix.PendingResult Schedule (global::System.Collections.Generic.IList<global::ElnoNix.Automation.ActionScheduleInfo> scheduleInfos, global::ElnoNix.Json.JsonMap metadata)
		{
			const string __id = "schedule.(Ljava/util/List;Lcom/elnonix/json/JsonMap;)Lcom/elnonix/PendingResult;";
			// Only the list needs conversion into a new local reference. The metadata below is
			// already a Java peer.
			IntPtr native_scheduleInfos = global::Android.Runtime.JavaList<global::ElnoNix.Automation.ActionScheduleInfo>.ToLocalJniHandle (scheduleInfos);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_scheduleInfos);
				// Metadata uses its own existing handle, which belongs to its wrapper, so the
				// finally block must not delete it.
				__args [1] = new JniArgumentValue (metadata == null ? IntPtr.Zero : ((global::Java.Lang.Object) metadata).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.PendingResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes only the list reference created above. The metadata handle is left
				// untouched.
				JNIEnv.DeleteLocalRef (native_scheduleInfos);
			}
		}
	}
}
