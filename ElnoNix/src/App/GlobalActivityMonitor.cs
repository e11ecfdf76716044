/*
 * Exposes the Java class com/elnonix/app/GlobalActivityMonitor to managed code and lets Java reach
 * managed overrides of it. Each Java method appears as a pair. A managed member calls the Java
 * method through the shared _members table, looked up by JNI name and signature. A static n_
 * callback, built lazily as a cached delegate, lets Java enter the managed override.
 * Shared(context) obtains an instance from a static Java method. The Background and Foreground
 * events share one listener implementor, registered through AddApplicationListener and
 * unregistered through RemoveApplicationListener.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.App {
    /// <summary>
    /// DoNotGenerateAcw=true maps this type onto an existing Java class instead of creating a new
    /// Java class for it, so the path string must name a class that exists at run time.
    /// </summary>
    [global::Android.Runtime.Register ("com/elnonix/app/GlobalActivityMonitor", DoNotGenerateAcw=true)]
    public class GlobalActivityMonitor : global::Java.Lang.Object, global::ElnoNix.App.IActivityMonitor {
        /// <summary>
        /// Caches the JNI class and method IDs that every call below resolves through. Each __id
        /// string is the Java method name joined to its JNI signature. If it does not match the
        /// Java class exactly, the lookup fails only when that member is first invoked.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/app/GlobalActivityMonitor", typeof (GlobalActivityMonitor));

        /// <summary>
        /// Hides the base member with new so callers using this type get the JNI class handle for
        /// this specific Java class.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
        /// managed type this wrapper covers. The runtime uses them to tell this class apart from
        /// managed subclasses.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this constructor when it wraps a Java object that already exists.
        /// transfer says whether the wrapper takes over the incoming reference or leaves it with
        /// the caller.
        /// </summary>
        protected GlobalActivityMonitor (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object with the no-argument Java constructor "()V".
        /// </summary>
        [Register (".ctor", "()V", "")]
        public unsafe GlobalActivityMonitor () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "()V";

            // The handle is already set when the runtime builds this managed peer for a Java
            // object created on the Java side. Returning here avoids creating a second Java
            // object.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            try {
                // Passes the runtime type rather than this class. A managed subclass therefore
                // gets an instance of its own Java class, not of the base class. The result is a
                // local reference.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
                // TransferLocalRef hands the local reference to this wrapper, which takes
                // ownership of it. The caller must not release it afterwards.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor on the allocated object. This must follow SetHandle,
                // because the constructor may call back into overrides that need the handle.
                _members.InstanceMethods.FinishCreateInstance (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Holds the callback delegate once it is built. Keeping it in a static field stops it from
        /// being collected while Java still holds the native pointer to it.
        /// </summary>
        static Delegate cb_isAppForegrounded;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on IsAppForegrounded names this method as a string. It is found
        /// that way when a managed subclass overrides the property, and it builds the delegate only
        /// on first request.
        /// </summary>
        static Delegate GetIsAppForegroundedHandler ()
        {
            if (cb_isAppForegrounded == null)
                cb_isAppForegrounded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAppForegrounded);
            return cb_isAppForegrounded;
        }

        /// <summary>
        /// Java calls this when isAppForegrounded runs on an object backed by a managed subclass.
        /// It finds the existing managed peer without taking ownership of the reference, then reads
        /// the virtual property so the override runs.
        /// </summary>
        static bool n_IsAppForegrounded (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<ElnoNix.App.GlobalActivityMonitor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return __this.IsAppForegrounded;
        }
#pragma warning restore 0169

        /// <summary>
        /// Calls the Java isAppForegrounded method, which takes no arguments and returns a boolean.
        /// Virtual dispatch follows the Java object's actual class.
        /// </summary>
        public unsafe virtual bool IsAppForegrounded {
            [Register ("isAppForegrounded", "()Z", "GetIsAppForegroundedHandler")]
            get {
                const string __id = "isAppForegrounded.()Z";
                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached callback delegate for getResumedActivities, built and kept alive in the same way
        /// as the isAppForegrounded one.
        /// </summary>
        static Delegate cb_getResumedActivities;
#pragma warning disable 0169
        static Delegate GetGetResumedActivitiesHandler ()
        {
            if (cb_getResumedActivities == null)
                cb_getResumedActivities = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResumedActivities);
            return cb_getResumedActivities;
        }

        /// <summary>
        /// Turns the managed list returned by the override into a new Java local reference. That is
        /// the form Java expects as the return value of the native call.
        /// </summary>
        static IntPtr n_GetResumedActivities (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<ElnoNix.App.GlobalActivityMonitor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JavaList<global::Android.App.Activity>.ToLocalJniHandle (__this.ResumedActivities);
        }
#pragma warning restore 0169

        /// <summary>
        /// Each read makes a fresh call into Java and wraps the java.util.List it returns. Callers
        /// that need a stable snapshot should copy the list.
        /// </summary>
        public unsafe virtual global::System.Collections.Generic.IList<global::Android.App.Activity> ResumedActivities {
            [Register ("getResumedActivities", "()Ljava/util/List;", "GetGetResumedActivitiesHandler")]
            get {
                const string __id = "getResumedActivities.()Ljava/util/List;";
                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // Takes ownership of the returned local reference and wraps it as an IList of
                    // Activity backed by the Java list.
                    return global::Android.Runtime.JavaList<global::Android.App.Activity>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached callback delegate for addActivityListener, built lazily by the method below.
        /// </summary>
        static Delegate cb_addActivityListener_Lcom_elnonix_app_ActivityListener_;
#pragma warning disable 0169
        static Delegate GetAddActivityListener_Lcom_elnonix_app_ActivityListener_Handler ()
        {
            if (cb_addActivityListener_Lcom_elnonix_app_ActivityListener_ == null)
                cb_addActivityListener_Lcom_elnonix_app_ActivityListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddActivityListener_Lcom_elnonix_app_ActivityListener_);
            return cb_addActivityListener_Lcom_elnonix_app_ActivityListener_;
        }

        /// <summary>
        /// The listener is wrapped without taking ownership, because Java still owns the reference
        /// it passed in for the length of this call.
        /// </summary>
        static void n_AddActivityListener_Lcom_elnonix_app_ActivityListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            var __this = global::Java.Lang.Object.GetObject<ElnoNix.App.GlobalActivityMonitor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            var listener = global::Java.Lang.Object.GetObject<ElnoNix.App.IActivityListener> (native_listener, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.AddActivityListener (listener);
        }
#pragma warning restore 0169

        /// <summary>
        /// Registers a listener on the Java object. This method does not check the argument, so any
        /// handling of null or duplicate listeners happens on the Java side.
        /// </summary>
        [Register ("addActivityListener", "(Lcom/elnonix/app/ActivityListener;)V", "GetAddActivityListener_Lcom_elnonix_app_ActivityListener_Handler")]
        public unsafe virtual void AddActivityListener (global::ElnoNix.App.IActivityListener listener)
        {
            const string __id = "addActivityListener.(Lcom/elnonix/app/ActivityListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null listener is passed to Java as a null reference. Any other listener must
                // be a Java.Lang.Object, or this cast throws.
                __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Cached callback delegate for addApplicationListener, built lazily by the method below.
        /// </summary>
        static Delegate cb_addApplicationListener_Lcom_elnonix_app_ApplicationListener_;
#pragma warning disable 0169
        static Delegate GetAddApplicationListener_Lcom_elnonix_app_ApplicationListener_Handler ()
        {
            if (cb_addApplicationListener_Lcom_elnonix_app_ApplicationListener_ == null)
                cb_addApplicationListener_Lcom_elnonix_app_ApplicationListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddApplicationListener_Lcom_elnonix_app_ApplicationListener_);
            return cb_addApplicationListener_Lcom_elnonix_app_ApplicationListener_;
        }

        /// <summary>
        /// Wraps the incoming Java listener as IApplicationListener and forwards it to the virtual
        /// managed method, so an override can intercept registration.
        /// </summary>
        static void n_AddApplicationListener_Lcom_elnonix_app_ApplicationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            var __this = global::Java.Lang.Object.GetObject<ElnoNix.App.GlobalActivityMonitor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            var listener = global::Java.Lang.Object.GetObject<ElnoNix.App.IApplicationListener> (native_listener, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.AddApplicationListener (listener);
        }
#pragma warning restore 0169

        /// <summary>
        /// Adds an application listener on the Java side. The Background and Foreground events
        /// below also call this method to register their shared implementor.
        /// </summary>
        [Register ("addApplicationListener", "(Lcom/elnonix/app/ApplicationListener;)V", "GetAddApplicationListener_Lcom_elnonix_app_ApplicationListener_Handler")]
        public unsafe virtual void AddApplicationListener (global::ElnoNix.App.IApplicationListener listener)
        {
            const string __id = "addApplicationListener.(Lcom/elnonix/app/ApplicationListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null listener is passed to Java as a null reference, the same way as in
                // AddActivityListener.
                __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Cached callback delegate for the overload of getResumedActivities that takes a predicate
        /// filter.
        /// </summary>
        static Delegate cb_getResumedActivities_Lcom_elnonix_Predicate_;
#pragma warning disable 0169
        static Delegate GetGetResumedActivities_Lcom_elnonix_Predicate_Handler ()
        {
            if (cb_getResumedActivities_Lcom_elnonix_Predicate_ == null)
                cb_getResumedActivities_Lcom_elnonix_Predicate_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetResumedActivities_Lcom_elnonix_Predicate_);
            return cb_getResumedActivities_Lcom_elnonix_Predicate_;
        }

        /// <summary>
        /// The filter is wrapped as IPredicate without taking ownership. The list the override
        /// returns goes back to Java as a new local reference.
        /// </summary>
        static IntPtr n_GetResumedActivities_Lcom_elnonix_Predicate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filter)
        {
            var __this = global::Java.Lang.Object.GetObject<ElnoNix.App.GlobalActivityMonitor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            var filter = global::Java.Lang.Object.GetObject<global::ElnoNix.IPredicate> (native_filter, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JavaList<global::Android.App.Activity>.ToLocalJniHandle (__this.GetResumedActivities (filter));
        }
#pragma warning restore 0169

        /// <summary>
        /// The filtered overload of ResumedActivities. The filter is handed to the Java method, and
        /// the result is wrapped like the property's.
        /// </summary>
        [Register ("getResumedActivities", "(Lcom/elnonix/Predicate;)Ljava/util/List;", "GetGetResumedActivities_Lcom_elnonix_Predicate_Handler")]
        public unsafe virtual global::System.Collections.Generic.IList<global::Android.App.Activity> GetResumedActivities (global::ElnoNix.IPredicate filter)
        {
            const string __id = "getResumedActivities.(Lcom/elnonix/Predicate;)Ljava/util/List;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null filter is passed to Java as a null reference. What the Java method does
                // with it is up to the Java side.
                __args [0] = new JniArgumentValue ((filter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) filter).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Android.Runtime.JavaList<global::Android.App.Activity>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        /// <summary>
        /// Cached callback delegate for removeActivityListener, built lazily by the method below.
        /// </summary>
        static Delegate cb_removeActivityListener_Lcom_elnonix_app_ActivityListener_;
#pragma warning disable 0169
        static Delegate GetRemoveActivityListener_Lcom_elnonix_app_ActivityListener_Handler ()
        {
            if (cb_removeActivityListener_Lcom_elnonix_app_ActivityListener_ == null)
                cb_removeActivityListener_Lcom_elnonix_app_ActivityListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveActivityListener_Lcom_elnonix_app_ActivityListener_);
            return cb_removeActivityListener_Lcom_elnonix_app_ActivityListener_;
        }

        /// <summary>
        /// Java-to-managed entry point for removeActivityListener. It resolves both the monitor and
        /// the listener peers before calling the virtual method.
        /// </summary>
        static void n_RemoveActivityListener_Lcom_elnonix_app_ActivityListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            var __this = global::Java.Lang.Object.GetObject<ElnoNix.App.GlobalActivityMonitor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            var listener = global::Java.Lang.Object.GetObject<ElnoNix.App.IActivityListener> (native_listener, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.RemoveActivityListener (listener);
        }
#pragma warning restore 0169

        /// <summary>
        /// Unregisters an activity listener. Matching against earlier registrations happens on the
        /// Java side, so the same wrapper passed to AddActivityListener should be passed here.
        /// </summary>
        [Register ("removeActivityListener", "(Lcom/elnonix/app/ActivityListener;)V", "GetRemoveActivityListener_Lcom_elnonix_app_ActivityListener_Handler")]
        public unsafe virtual void RemoveActivityListener (global::ElnoNix.App.IActivityListener listener)
        {
            const string __id = "removeActivityListener.(Lcom/elnonix/app/ActivityListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Cached callback delegate for removeApplicationListener, built lazily by the method
        /// below.
        /// </summary>
        static Delegate cb_removeApplicationListener_Lcom_elnonix_app_ApplicationListener_;
#pragma warning disable 0169
        static Delegate GetRemoveApplicationListener_Lcom_elnonix_app_ApplicationListener_Handler ()
        {
            if (cb_removeApplicationListener_Lcom_elnonix_app_ApplicationListener_ == null)
                cb_removeApplicationListener_Lcom_elnonix_app_ApplicationListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveApplicationListener_Lcom_elnonix_app_ApplicationListener_);
            return cb_removeApplicationListener_Lcom_elnonix_app_ApplicationListener_;
        }

        /// <summary>
        /// Java-to-managed entry point for removeApplicationListener. It resolves peers without
        /// taking ownership and then calls the virtual method.
        /// </summary>
        static void n_RemoveApplicationListener_Lcom_elnonix_app_ApplicationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            var __this = global::Java.Lang.Object.GetObject<ElnoNix.App.GlobalActivityMonitor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            var listener = global::Java.Lang.Object.GetObject<ElnoNix.App.IApplicationListener> (native_listener, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.RemoveApplicationListener (listener);
        }
#pragma warning restore 0169

        /// <summary>
        /// Unregisters an application listener. The events below call it once their shared
        /// implementor has no handlers left.
        /// </summary>
        [Register ("removeApplicationListener", "(Lcom/elnonix/app/ApplicationListener;)V", "GetRemoveApplicationListener_Lcom_elnonix_app_ApplicationListener_Handler")]
        public unsafe virtual void RemoveApplicationListener (global::ElnoNix.App.IApplicationListener listener)
        {
            const string __id = "removeApplicationListener.(Lcom/elnonix/app/ApplicationListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// A static Java method, so it goes through StaticMethods and needs no instance.
        /// </summary>
        [Register ("shared", "(Landroid/content/Context;)Lcom/elnonix/app/GlobalActivityMonitor;", "")]
        public static unsafe ElnoNix.App.GlobalActivityMonitor Shared (global::Android.Content.Context context)
        {
            const string __id = "shared.(Landroid/content/Context;)Lcom/elnonix/app/GlobalActivityMonitor;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                // Calls the static Java shared method with the context. A null context is passed
                // as a null Java reference.
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                // GetObject takes ownership of the returned local reference. It returns the
                // managed peer already registered for that Java object if one exists, so repeated
                // calls can yield the same wrapper.
                return global::Java.Lang.Object.GetObject<ElnoNix.App.GlobalActivityMonitor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
        /// <summary>
        /// Weak reference to the single IApplicationListenerImplementor shared by Background and
        /// Foreground. Because both events use this field, one Java registration serves both.
        /// </summary>
        WeakReference weak_implementor_AddApplicationListener;

        /// <summary>
        /// Factory passed to AddEventHandler. It is called only when the weak reference holds no
        /// live implementor, and it gives the implementor this monitor to use.
        /// </summary>
        IApplicationListenerImplementor __CreateIApplicationListenerImplementor ()
        {
            return new IApplicationListenerImplementor (this);
        }

        public event global::System.EventHandler<global::ElnoNix.App.BackgroundEventArgs> Background {
            // If no live implementor is held, creates one, stores it weakly and registers it
            // through AddApplicationListener. In every case it then attaches value to
            // OnBackgroundHandler.
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.App.IApplicationListener, global::ElnoNix.App.IApplicationListenerImplementor>(
                        ref weak_implementor_AddApplicationListener,
                        __CreateIApplicationListenerImplementor,
                        AddApplicationListener,
                        __h => __h.OnBackgroundHandler += value);
            }
            // Detaches value from OnBackgroundHandler. Once __IsEmpty reports no handlers left on
            // either event, it unregisters the implementor through RemoveApplicationListener.
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.App.IApplicationListener, global::ElnoNix.App.IApplicationListenerImplementor>(
                        ref weak_implementor_AddApplicationListener,
                        global::ElnoNix.App.IApplicationListenerImplementor.__IsEmpty,
                        __v => RemoveApplicationListener (__v),
                        __h => __h.OnBackgroundHandler -= value);
            }
        }

        /// <summary>
        /// Handlers for this event share the implementor with Background. Subscribing to both
        /// registers only one Java listener.
        /// </summary>
        public event global::System.EventHandler<global::ElnoNix.App.ForegroundEventArgs> Foreground {
            add {
                // Same path as Background's add, but it attaches value to OnForegroundHandler on
                // the shared implementor.
                global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.App.IApplicationListener, global::ElnoNix.App.IApplicationListenerImplementor>(
                        ref weak_implementor_AddApplicationListener,
                        __CreateIApplicationListenerImplementor,
                        AddApplicationListener,
                        __h => __h.OnForegroundHandler += value);
            }
            remove {
                // Detaching the last Foreground handler unregisters the shared listener only if no
                // Background handlers remain, because __IsEmpty checks the whole implementor.
                global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.App.IApplicationListener, global::ElnoNix.App.IApplicationListenerImplementor>(
                        ref weak_implementor_AddApplicationListener,
                        global::ElnoNix.App.IApplicationListenerImplementor.__IsEmpty,
                        __v => RemoveApplicationListener (__v),
                        __h => __h.OnForegroundHandler -= value);
            }
        }
    }
}
