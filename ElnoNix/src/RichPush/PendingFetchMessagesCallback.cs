/*
 * Lets managed code create the Java RichPushInbox$PendingFetchMessagesCallback from a fetch
 * callback and a Looper, and trigger its onRun step. A constructor call takes one of three paths:
 * adopt a handle that already exists, create the Java object of a managed subclass by its type, or
 * call the Java constructor through a cached method ID. OnRun calls into Java. When Java calls
 * onRun on an instance whose managed type overrides it, the handler registered for onRun sends the
 * call through n_OnRun to that override. Class and method IDs are kept in static fields after
 * their first lookup.
 */
using System;
using Android.Runtime;

namespace ElnoNix.RichPush
{
    public partial class RichPushInbox
    {
        // Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.richpush']/class[@name='RichPushInbox.PendingFetchMessagesCallback']"
        [global::Android.Runtime.Register ("com/elnonix/richpush/RichPushInbox$PendingFetchMessagesCallback", DoNotGenerateAcw = true)]
        public class PendingFetchMessagesCallback : global::ElnoNix.CancelableOperation
        {
            /// <summary>
            /// Holds the cached JNI class reference. `new` hides the field of the same name
            /// inherited from CancelableOperation, so this type looks up its own Java class rather
            /// than the base one.
            /// </summary>
            internal static new IntPtr java_class_handle;

            /// <summary>
            /// Looks up the Java class on first use and stores it in java_class_handle through the
            /// ref argument, so later reads reuse the same handle.
            /// </summary>
            internal static new IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/elnonix/richpush/RichPushInbox$PendingFetchMessagesCallback", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (PendingFetchMessagesCallback); }
            }

            /// <summary>
            /// Adopts a Java object that already exists; transfer says whether this wrapper takes
            /// over the given reference or leaves it to the caller.
            /// </summary>
            protected PendingFetchMessagesCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            static IntPtr id_ctor_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_;
            [global::Android.Runtime.Register (".ctor", "(Lcom/elnonix/richpush/RichPushInbox$FetchMessagesCallback;Landroid/os/Looper;)V", "")]
            public unsafe PendingFetchMessagesCallback (global::ElnoNix.RichPush.RichPushInbox.IFetchMessagesCallback p0, global::Android.OS.Looper p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A nonzero handle means Java already created this object and is only attaching
                // the managed peer, so no second Java instance may be made.
                if (Handle != IntPtr.Zero)
                    return;

                // Two JNI arguments on the stack, in the order of the Java constructor signature:
                // first the callback's peer, then the Looper.
                global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                // A managed subclass has its own Java class, found from the runtime type, and that
                // class must be instantiated instead of the base one; returning afterwards skips
                // the base-class path below.
                if (GetType () != typeof (PendingFetchMessagesCallback)) {
                    SetHandle (
                        global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/elnonix/richpush/RichPushInbox$FetchMessagesCallback;Landroid/os/Looper;)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                    global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Lcom/elnonix/richpush/RichPushInbox$FetchMessagesCallback;Landroid/os/Looper;)V", __args);
                    return;
                }

                // The constructor method ID is looked up once and shared by every later instance
                // of the exact type.
                if (id_ctor_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_ == IntPtr.Zero)
                    id_ctor_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/elnonix/richpush/RichPushInbox$FetchMessagesCallback;Landroid/os/Looper;)V");
                SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_, __args),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_, __args);
            }

            static Delegate cb_onRun;
#pragma warning disable 0169
            /// <summary>
            /// Builds the delegate Java uses for onRun on first request and caches it in cb_onRun;
            /// the Register attribute on OnRun names this method as its handler.
            /// </summary>
            static Delegate GetOnRunHandler ()
            {
                if (cb_onRun == null)
                    cb_onRun = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnRun);
                return cb_onRun;
            }

            /// <summary>
            /// Entry point from Java: finds the managed peer for the handle without taking
            /// ownership of the reference, then runs its OnRun, which may be a subclass override.
            /// </summary>
            static void n_OnRun (IntPtr jnienv, IntPtr native__this)
            {
                global::ElnoNix.RichPush.RichPushInbox.PendingFetchMessagesCallback __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox.PendingFetchMessagesCallback> (native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnRun ();
            }
#pragma warning restore 0169

            static IntPtr id_onRun;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.richpush']/class[@name='RichPushInbox.PendingFetchMessagesCallback']/method[@name='onRun' and count(parameter)=0]"
            [global::Android.Runtime.Register ("onRun", "()V", "GetOnRunHandler")]
            protected override void OnRun ()
            {
                if (id_onRun == IntPtr.Zero)
                    id_onRun = JNIEnv.GetMethodID (class_ref, "onRun", "()V");
                // The exact type calls onRun virtually. A managed subclass calls the Java
                // implementation nonvirtually, so base.OnRun in a subclass reaches Java's code
                // instead of looping back into its own override.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onRun);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRun", "()V"));
            }

        }
    }

}
