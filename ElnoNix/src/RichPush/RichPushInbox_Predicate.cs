/*
 * Declares the managed form of the Java RichPushInbox.Predicate interface, which tests a
 * RichPushMessage and returns a boolean, along with an invoker for Java objects that implement it.
 * The filtered getters in RichPushInbox pass such predicates to Java. When the predicate is a Java
 * object, managed code calls its apply through IPredicateInvoker. When it is managed, as with the
 * Predicate adapter, Java calls in through GetApply_Lcom_elnonix_richpush_RichPushMessage_Handler
 * and n_Apply. The invoker checks the type, keeps a global class reference per instance and
 * releases it on Dispose.
 */
using System;
using Android.Runtime;

namespace ElnoNix.RichPush
{
    public partial class RichPushInbox
    {
        // Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.richpush']/interface[@name='RichPushInbox.Predicate']"
        [global::Android.Runtime.Register ("com/elnonix/richpush/RichPushInbox$Predicate", "", "ElnoNix.RichPush.RichPushInbox/IPredicateInvoker")]
        public interface IPredicate : global::Android.Runtime.IJavaObject, global::System.IDisposable
        {

            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.richpush']/interface[@name='RichPushInbox.Predicate']/method[@name='apply' and count(parameter)=1 and parameter[1][@type='com.elnonix.richpush.RichPushMessage']]"
            [global::Android.Runtime.Register ("apply", "(Lcom/elnonix/richpush/RichPushMessage;)Z", "GetApply_Lcom_elnonix_richpush_RichPushMessage_Handler:ElnoNix.RichPush.RichPushInbox/IPredicateInvoker, PelroFen")]
            bool Apply (global::ElnoNix.RichPush.RichPushMessage p0);
        }

        /// <summary>
        /// Managed wrapper for a Java object implementing Predicate that has no managed class of
        /// its own.
        /// </summary>
        [global::Android.Runtime.Register ("com/elnonix/richpush/RichPushInbox$Predicate", DoNotGenerateAcw = true)]
        internal class IPredicateInvoker : global::Java.Lang.Object, IPredicate
        {
            /// <summary>
            /// Global reference to the wrapped object's class, used both as ThresholdClass and for
            /// looking up apply.
            /// </summary>
            private global::System.IntPtr class_ref;
            protected override global::System.IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IPredicateInvoker); }
            }

            /// <summary>
            /// Returns the managed IPredicate for a handle; transfer says whether the reference is
            /// taken over.
            /// </summary>
            public static IPredicate GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IPredicate> (handle, transfer);
            }

            /// <summary>
            /// Interface class reference for the instance-of check in Validate.
            /// </summary>
            static IntPtr java_class_ref = JNIEnv.FindClass ("com/elnonix/richpush/RichPushInbox$Predicate");
            static IntPtr Validate (IntPtr handle)
            {
                // A handle whose object is not a Predicate throws InvalidCastException with its
                // actual class name.
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
                                JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.richpush.RichPushInbox.Predicate"));
                return handle;
            }

            protected override void Dispose (bool disposing)
            {
                    // Deletes the class reference only while it is set, then zeroes it, so Dispose
                    // may run more than once.
                    if (this.class_ref != IntPtr.Zero)
                        JNIEnv.DeleteGlobalRef (this.class_ref);
                    this.class_ref = IntPtr.Zero;
                    base.Dispose (disposing);
            }

            public IPredicateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // Promotes the object's class reference from local to global and frees the local
                // copy immediately.
                IntPtr local_ref = JNIEnv.GetObjectClass (((Java.Lang.Object) this).Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            static Delegate cb_apply_Lcom_elnonix_richpush_RichPushMessage_;
#pragma warning disable 0169
            static Delegate GetApply_Lcom_elnonix_richpush_RichPushMessage_Handler ()
            {
                if (cb_apply_Lcom_elnonix_richpush_RichPushMessage_ == null)
                    cb_apply_Lcom_elnonix_richpush_RichPushMessage_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Apply_Lcom_elnonix_richpush_RichPushMessage_);
                return cb_apply_Lcom_elnonix_richpush_RichPushMessage_;
            }

            /// <summary>
            /// Java-to-managed entry: wraps the predicate and the message without owning either
            /// reference, then returns the managed Apply result to Java.
            /// </summary>
            static bool n_Apply_Lcom_elnonix_richpush_RichPushMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::ElnoNix.RichPush.RichPushInbox.IPredicate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox.IPredicate> (native__this, JniHandleOwnership.DoNotTransfer);
                global::ElnoNix.RichPush.RichPushMessage p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
                bool __ret = __this.Apply (p0);
                return __ret;
            }
#pragma warning restore 0169

            /// <summary>
            /// Instance field because apply is resolved on this object's class.
            /// </summary>
            IntPtr id_apply_Lcom_elnonix_richpush_RichPushMessage_;
            public unsafe bool Apply (global::ElnoNix.RichPush.RichPushMessage p0)
            {
                if (id_apply_Lcom_elnonix_richpush_RichPushMessage_ == IntPtr.Zero)
                    id_apply_Lcom_elnonix_richpush_RichPushMessage_ = JNIEnv.GetMethodID (class_ref, "apply", "(Lcom/elnonix/richpush/RichPushMessage;)Z");
                global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
                // The message passes as its Java peer's handle.
                __args [0] = new global::Android.Runtime.JValue (p0);
                // Calls apply virtually on the wrapped Java object and returns its boolean.
                bool __ret = JNIEnv.CallBooleanMethod (((Java.Lang.Object) this).Handle, id_apply_Lcom_elnonix_richpush_RichPushMessage_, __args);
                return __ret;
            }

        }
    }
}
