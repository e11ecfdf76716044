/*
 * Declares the managed form of the Java FetchMessagesCallback interface, plus an invoker that lets
 * managed code call a Java object implementing it. When Java hands over such an object, it is
 * wrapped in IFetchMessagesCallbackInvoker. The invoker checks the object's type, keeps a global
 * reference to the object's own class, and calls onFinished through JNI. The reverse path, Java
 * calling a managed implementation, runs through GetOnFinished_ZHandler and n_OnFinished_Z, which
 * the Register attribute on OnFinished names.
 */
using System;
using Android.Runtime;

namespace ElnoNix.RichPush
{
    public partial class RichPushInbox
    {
        // Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.richpush']/interface[@name='RichPushInbox.FetchMessagesCallback']"
        [Register ("com/elnonix/richpush/RichPushInbox$FetchMessagesCallback", "", "ElnoNix.RichPush.RichPushInbox/IFetchMessagesCallbackInvoker")]
        public interface IFetchMessagesCallback : IJavaObject, IDisposable
        {

            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.richpush']/interface[@name='RichPushInbox.FetchMessagesCallback']/method[@name='onFinished' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("onFinished", "(Z)V", "GetOnFinished_ZHandler:ElnoNix.RichPush.RichPushInbox/IFetchMessagesCallbackInvoker, PelroFen")]
            void OnFinished (bool p0);
        }

        [global::Android.Runtime.Register ("com/elnonix/richpush/RichPushInbox$FetchMessagesCallback", DoNotGenerateAcw = true)]
        internal class IFetchMessagesCallbackInvoker : global::Java.Lang.Object, IFetchMessagesCallback
        {
            /// <summary>
            /// Static reference to the interface class, used only by Validate's instance-of check.
            /// </summary>
            static IntPtr java_class_ref = JNIEnv.FindClass ("com/elnonix/richpush/RichPushInbox$FetchMessagesCallback");

            /// <summary>
            /// Per-instance class reference, since different Java classes may implement the
            /// interface. It is global so it stays valid beyond the current JNI call.
            /// </summary>
            private IntPtr class_ref;
            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IFetchMessagesCallbackInvoker); }
            }

            public static IFetchMessagesCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IFetchMessagesCallback> (handle, transfer);
            }

            static IntPtr Validate (IntPtr handle)
            {
                // Rejects a handle whose object does not implement the interface, throwing
                // InvalidCastException with the object's real class name before the base
                // constructor adopts the handle.
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.richpush.RichPushInbox.FetchMessagesCallback"));
                return handle;
            }

            protected override void Dispose (bool disposing)
            {
                // Frees the global class reference once and zeroes it, so a second Dispose does
                // not free it again.
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            public IFetchMessagesCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // GetObjectClass returns a local reference; it is promoted to a global one and the
                // local one freed right away.
                IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            static Delegate cb_onFinished_Z;
#pragma warning disable 0169
            static Delegate GetOnFinished_ZHandler ()
            {
                if (cb_onFinished_Z == null)
                    cb_onFinished_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OnFinished_Z);
                return cb_onFinished_Z;
            }

            /// <summary>
            /// Java-to-managed entry: finds the managed implementation behind the handle and passes
            /// the boolean through unchanged.
            /// </summary>
            static void n_OnFinished_Z (IntPtr jnienv, IntPtr native__this, bool p0)
            {
                IFetchMessagesCallback __this = global::Java.Lang.Object.GetObject<IFetchMessagesCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnFinished (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// An instance field rather than static, because the ID is looked up on this object's
            /// own class.
            /// </summary>
            IntPtr id_onFinished_Z;
            public unsafe void OnFinished (bool p0)
            {
                if (id_onFinished_Z == IntPtr.Zero)
                    id_onFinished_Z = JNIEnv.GetMethodID (class_ref, "onFinished", "(Z)V");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Always a virtual call: the invoker wraps a Java object and has no managed
                // override to bypass.
                JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onFinished_Z, __args);
            }
        }
    }
}
