/*
 * Wraps a Java activity monitor so C# code can read the foreground state and the resumed
 * activities, and can register activity or application listeners. Calls cross the boundary in both
 * directions. Each public virtual member calls the Java method on this object's peer. Each n_
 * callback, reached through the handler method named in its Register attribute, lets Java call
 * into the managed member, so a managed subclass can override it. Lists and listeners are
 * converted between JNI references and managed objects by JavaList and GetObject. The Background
 * and Foreground events share one application-listener implementor: it is registered with
 * AddApplicationListener on the first subscription and removed with RemoveApplicationListener once
 * it reports empty.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam {

	[global::Android.Runtime.Register ("com/elnonix/iam/InAppActivityMonitor", DoNotGenerateAcw=true)]
	public class InAppActivityMonitor : global::Java.Lang.Object, global::ElnoNix.App.IActivityMonitor {
		/// <summary>
		/// Returns the JNI class handle resolved by _members for the Java class path; it hides the
		/// base class_ref so lookups use this class.
		/// </summary>
		internal new static IntPtr class_ref {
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

		/// <summary>
		/// Used to wrap an existing Java reference, such as the one returned by Shared; transfer
		/// says whether the wrapper takes over that reference or only borrows it.
		/// </summary>
		protected InAppActivityMonitor (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The delegate is built once and then kept in a static field, so the callback handed to
		/// the JNI layer stays referenced; every cb_ field below follows the same pattern.
		/// </summary>
		static Delegate cb_isAppForegrounded;
#pragma warning disable 0169
		/// <summary>
		/// This handler is named in the Register attribute on IsAppForegrounded. The runtime looks
		/// it up by that name when it registers native methods, so it has no direct callers in this
		/// class.
		/// </summary>
		static Delegate GetIsAppForegroundedHandler ()
		{
			if (cb_isAppForegrounded == null)
				cb_isAppForegrounded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAppForegrounded);
			return cb_isAppForegrounded;
		}

		static bool n_IsAppForegrounded (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer means the Java caller still owns native__this and the wrapper only
			// borrows it; reading the property then dispatches virtually to any managed override.
			global::ElnoNix.Iam.InAppActivityMonitor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppActivityMonitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAppForegrounded;
		}
#pragma warning restore 0169

		public virtual unsafe bool IsAppForegrounded {
			[global::Android.Runtime.Register ("isAppForegrounded", "()Z", "GetIsAppForegroundedHandler")]
			get {
				const string __id = "isAppForegrounded.()Z";
				try {
					// Calls the Java isAppForegrounded on this object's peer with no arguments and
					// returns the JNI boolean as a bool.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getResumedActivities;
#pragma warning disable 0169
		static Delegate GetGetResumedActivitiesHandler ()
		{
			if (cb_getResumedActivities == null)
				cb_getResumedActivities = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResumedActivities);
			return cb_getResumedActivities;
		}

		static IntPtr n_GetResumedActivities (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.Iam.InAppActivityMonitor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppActivityMonitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list returned by the property into a new local reference to a
			// Java list, which Java receives as the method result.
			return global::Android.Runtime.JavaList<global::Android.App.Activity>.ToLocalJniHandle (__this.ResumedActivities);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.Generic.IList<global::Android.App.Activity> ResumedActivities {
			[global::Android.Runtime.Register ("getResumedActivities", "()Ljava/util/List;", "GetGetResumedActivitiesHandler")]
			get {
				const string __id = "getResumedActivities.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef gives the returned local reference to the JavaList wrapper,
					// so the caller gets an IList that owns the reference.
					return global::Android.Runtime.JavaList<global::Android.App.Activity>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_addActivityListener_Lcom_elnonix_app_ActivityListener_;
#pragma warning disable 0169
		static Delegate GetAddActivityListener_Lcom_elnonix_app_ActivityListener_Handler ()
		{
			if (cb_addActivityListener_Lcom_elnonix_app_ActivityListener_ == null)
				cb_addActivityListener_Lcom_elnonix_app_ActivityListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddActivityListener_Lcom_elnonix_app_ActivityListener_);
			return cb_addActivityListener_Lcom_elnonix_app_ActivityListener_;
		}

		static void n_AddActivityListener_Lcom_elnonix_app_ActivityListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::ElnoNix.Iam.InAppActivityMonitor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppActivityMonitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java listener is resolved to its managed interface without taking ownership, and
			// then passed to the virtual method so an override receives a managed object.
			global::ElnoNix.App.IActivityListener listener = global::Java.Lang.Object.GetObject<global::ElnoNix.App.IActivityListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.AddActivityListener (listener);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("addActivityListener", "(Lcom/elnonix/app/ActivityListener;)V", "GetAddActivityListener_Lcom_elnonix_app_ActivityListener_Handler")]
		public virtual unsafe void AddActivityListener (global::ElnoNix.App.IActivityListener listener)
		{
			const string __id = "addActivityListener.(Lcom/elnonix/app/ActivityListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as a Java null. Any other listener is cast to
				// Java.Lang.Object, so an object that is not Java-backed throws
				// InvalidCastException before the Java call.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_addApplicationListener_Lcom_elnonix_app_ApplicationListener_;
#pragma warning disable 0169
		static Delegate GetAddApplicationListener_Lcom_elnonix_app_ApplicationListener_Handler ()
		{
			if (cb_addApplicationListener_Lcom_elnonix_app_ApplicationListener_ == null)
				cb_addApplicationListener_Lcom_elnonix_app_ApplicationListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddApplicationListener_Lcom_elnonix_app_ApplicationListener_);
			return cb_addApplicationListener_Lcom_elnonix_app_ApplicationListener_;
		}

		static void n_AddApplicationListener_Lcom_elnonix_app_ApplicationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::ElnoNix.Iam.InAppActivityMonitor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppActivityMonitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.App.IApplicationListener listener = global::Java.Lang.Object.GetObject<global::ElnoNix.App.IApplicationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.AddApplicationListener (listener);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("addApplicationListener", "(Lcom/elnonix/app/ApplicationListener;)V", "GetAddApplicationListener_Lcom_elnonix_app_ApplicationListener_Handler")]
		public virtual unsafe void AddApplicationListener (global::ElnoNix.App.IApplicationListener listener)
		{
			const string __id = "addApplicationListener.(Lcom/elnonix/app/ApplicationListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Same argument handling as AddActivityListener, but the Java
				// addApplicationListener method is the target; the Background and Foreground
				// events also reach Java through this method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_getResumedActivities_Lcom_elnonix_Predicate_;
#pragma warning disable 0169
		static Delegate GetGetResumedActivities_Lcom_elnonix_Predicate_Handler ()
		{
			if (cb_getResumedActivities_Lcom_elnonix_Predicate_ == null)
				cb_getResumedActivities_Lcom_elnonix_Predicate_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetResumedActivities_Lcom_elnonix_Predicate_);
			return cb_getResumedActivities_Lcom_elnonix_Predicate_;
		}

		static IntPtr n_GetResumedActivities_Lcom_elnonix_Predicate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filter)
		{
			global::ElnoNix.Iam.InAppActivityMonitor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppActivityMonitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java predicate is resolved to IPredicate without taking ownership, so the
			// managed filter only borrows the caller's reference.
			global::ElnoNix.IPredicate filter = global::Java.Lang.Object.GetObject<global::ElnoNix.IPredicate> (native_filter, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Android.App.Activity>.ToLocalJniHandle (__this.GetResumedActivities (filter));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("getResumedActivities", "(Lcom/elnonix/Predicate;)Ljava/util/List;", "GetGetResumedActivities_Lcom_elnonix_Predicate_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Android.App.Activity> GetResumedActivities (global::ElnoNix.IPredicate filter)
		{
			const string __id = "getResumedActivities.(Lcom/elnonix/Predicate;)Ljava/util/List;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null filter is sent as a Java null, and the Java method decides how to treat
				// it.
				__args [0] = new JniArgumentValue ((filter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) filter).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned list reference is wrapped the same way as in ResumedActivities,
				// with the wrapper owning the local reference.
				return global::Android.Runtime.JavaList<global::Android.App.Activity>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_removeActivityListener_Lcom_elnonix_app_ActivityListener_;
#pragma warning disable 0169
		static Delegate GetRemoveActivityListener_Lcom_elnonix_app_ActivityListener_Handler ()
		{
			if (cb_removeActivityListener_Lcom_elnonix_app_ActivityListener_ == null)
				cb_removeActivityListener_Lcom_elnonix_app_ActivityListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveActivityListener_Lcom_elnonix_app_ActivityListener_);
			return cb_removeActivityListener_Lcom_elnonix_app_ActivityListener_;
		}

		static void n_RemoveActivityListener_Lcom_elnonix_app_ActivityListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::ElnoNix.Iam.InAppActivityMonitor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppActivityMonitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.App.IActivityListener listener = global::Java.Lang.Object.GetObject<global::ElnoNix.App.IActivityListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveActivityListener (listener);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("removeActivityListener", "(Lcom/elnonix/app/ActivityListener;)V", "GetRemoveActivityListener_Lcom_elnonix_app_ActivityListener_Handler")]
		public virtual unsafe void RemoveActivityListener (global::ElnoNix.App.IActivityListener listener)
		{
			const string __id = "removeActivityListener.(Lcom/elnonix/app/ActivityListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// The Java method decides which registered listener matches, based on the handle
				// of the object passed here.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_removeApplicationListener_Lcom_elnonix_app_ApplicationListener_;
#pragma warning disable 0169
		static Delegate GetRemoveApplicationListener_Lcom_elnonix_app_ApplicationListener_Handler ()
		{
			if (cb_removeApplicationListener_Lcom_elnonix_app_ApplicationListener_ == null)
				cb_removeApplicationListener_Lcom_elnonix_app_ApplicationListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveApplicationListener_Lcom_elnonix_app_ApplicationListener_);
			return cb_removeApplicationListener_Lcom_elnonix_app_ApplicationListener_;
		}

		static void n_RemoveApplicationListener_Lcom_elnonix_app_ApplicationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::ElnoNix.Iam.InAppActivityMonitor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppActivityMonitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.App.IApplicationListener listener = global::Java.Lang.Object.GetObject<global::ElnoNix.App.IApplicationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveApplicationListener (listener);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("removeApplicationListener", "(Lcom/elnonix/app/ApplicationListener;)V", "GetRemoveApplicationListener_Lcom_elnonix_app_ApplicationListener_Handler")]
		public virtual unsafe void RemoveApplicationListener (global::ElnoNix.App.IApplicationListener listener)
		{
			const string __id = "removeApplicationListener.(Lcom/elnonix/app/ApplicationListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// The handle passed here must identify the same Java object that was added, or the
				// Java method has nothing to match.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Calls the static Java shared method; a null context is passed to Java as a null
		/// reference.
		/// </summary>
		[global::Android.Runtime.Register ("shared", "(Landroid/content/Context;)Lcom/elnonix/iam/InAppActivityMonitor;", "")]
		public static unsafe global::ElnoNix.Iam.InAppActivityMonitor Shared (global::Android.Content.Context context)
		{
			const string __id = "shared.(Landroid/content/Context;)Lcom/elnonix/iam/InAppActivityMonitor;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// TransferLocalRef lets the returned wrapper take ownership of the local reference
			// produced by the static call.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.InAppActivityMonitor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Binds the Java class path to this managed type; every __id signature in this class is
		/// resolved against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/InAppActivityMonitor", typeof (InAppActivityMonitor));
		/// <summary>
		/// The Register attribute binds this constant to the Java field EXCLUDE_FROM_AUTO_SHOW.
		/// </summary>
		[global::Android.Runtime.Register ("EXCLUDE_FROM_AUTO_SHOW")]
		public const string ExcludeFromAutoShow = "com.elnonix.push.iam.EXCLUDE_FROM_AUTO_SHOW";

		/// <summary>
		/// Weakly holds the single IApplicationListenerImplementor shared by both events below, so
		/// this field does not keep the implementor alive by itself.
		/// </summary>
		WeakReference weak_implementor_AddApplicationListener;
		public event EventHandler<global::ElnoNix.App.BackgroundEventArgs> Background {
			add {
				// EventHelper reuses the implementor in the weak reference. If none is alive, it
				// creates one through __CreateIApplicationListenerImplementor and registers it
				// with AddApplicationListener, then attaches value to the background handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.App.IApplicationListener, global::ElnoNix.App.IApplicationListenerImplementor>(ref weak_implementor_AddApplicationListener,
				__CreateIApplicationListenerImplementor,
				AddApplicationListener,
				(__h) => __h.OnBackgroundHandler += value);
			}
			remove {
				// Detaches value from the background handler. If __IsEmpty then reports the
				// implementor empty, it is unregistered through RemoveApplicationListener.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.App.IApplicationListener, global::ElnoNix.App.IApplicationListenerImplementor>(ref weak_implementor_AddApplicationListener,
				global::ElnoNix.App.IApplicationListenerImplementor.__IsEmpty,
				(__v) => RemoveApplicationListener (__v),
				(__h) => __h.OnBackgroundHandler -= value);
			}
		}

		/// <summary>
		/// Uses the same weak field as Background, so subscribing to both events registers a single
		/// Java listener instead of two.
		/// </summary>
		public event EventHandler<global::ElnoNix.App.ForegroundEventArgs> Foreground {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.App.IApplicationListener, global::ElnoNix.App.IApplicationListenerImplementor>(ref weak_implementor_AddApplicationListener,
				__CreateIApplicationListenerImplementor,
				AddApplicationListener,
				(__h) => __h.OnForegroundHandler += value);
			}
			remove {
				// Detaches value from the foreground handler, and unregisters the shared
				// implementor only when __IsEmpty reports it empty.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.App.IApplicationListener, global::ElnoNix.App.IApplicationListenerImplementor>(ref weak_implementor_AddApplicationListener,
				global::ElnoNix.App.IApplicationListenerImplementor.__IsEmpty,
				(__v) => RemoveApplicationListener (__v),
				(__h) => __h.OnForegroundHandler -= value);
			}
		}

		/// <summary>
		/// Factory that EventHelper calls when no live implementor is held; it builds the
		/// implementor with this monitor as its constructor argument.
		/// </summary>
		global::ElnoNix.App.IApplicationListenerImplementor __CreateIApplicationListenerImplementor ()
		{
			return new global::ElnoNix.App.IApplicationListenerImplementor (this);
		}
	}
}
