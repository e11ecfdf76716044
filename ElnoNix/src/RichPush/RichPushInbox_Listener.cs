/*
 * Declares the managed form of the Java RichPushInbox.Listener interface, whose one method reports
 * that the inbox changed, together with an invoker for Java objects that implement it. The invoker
 * checks the Java object's type on construction, holds a global reference to its class for method
 * lookup, and forwards OnInboxUpdated through JNI. Java reaches managed implementations, such as
 * the Listener adapter in RichPushInbox, through GetOnInboxUpdatedHandler and n_OnInboxUpdated.
 */
using System;
using Android.Runtime;

namespace ElnoNix.RichPush
{
    public partial class RichPushInbox
    {
        // Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.richpush']/interface[@name='RichPushInbox.Listener']"
        [Register ("com/elnonix/richpush/RichPushInbox$Listener", "", "ElnoNix.RichPush.RichPushInbox/IListenerInvoker")]
        public interface IListener : IJavaObject, IDisposable
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.richpush']/interface[@name='RichPushInbox.Listener']/method[@name='onInboxUpdated' and count(parameter)=0]"
            [Register ("onInboxUpdated", "()V", "GetOnInboxUpdatedHandler:ElnoNix.RichPush.RichPushInbox/IListenerInvoker, PelroFen")]
            void OnInboxUpdated ();
        }

        /// <summary>
        /// Wraps a Java listener object that has no managed class, so it can be used as an
        /// IListener.
        /// </summary>
        [global::Android.Runtime.Register ("com/elnonix/richpush/RichPushInbox$Listener", DoNotGenerateAcw = true)]
        internal class IListenerInvoker : global::Java.Lang.Object, IListener
        {
            /// <summary>
            /// Interface class reference, checked against every handle passed to the constructor.
            /// </summary>
            static IntPtr java_class_ref = JNIEnv.FindClass ("com/elnonix/richpush/RichPushInbox$Listener");

            /// <summary>
            /// Global reference to the wrapped object's own class, set in the constructor and
            /// released in Dispose.
            /// </summary>
            private IntPtr class_ref;
            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IListenerInvoker); }
            }

            public static IListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IListener> (handle, transfer);
            }

            static IntPtr Validate (IntPtr handle)
            {
                // A handle that is not a Java Listener throws InvalidCastException naming its real
                // class, so no invoker wraps an object of the wrong kind.
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.richpush.RichPushInbox.Listener"));
                return handle;
            }

            protected override void Dispose (bool disposing)
            {
                // Deletes the global reference once; zeroing it keeps a repeated Dispose from
                // deleting it twice.
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            public IListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // The local class reference is replaced by a global one and freed at once, so it
                // cannot leak.
                IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            static Delegate cb_onInboxUpdated;
#pragma warning disable 0169
            static Delegate GetOnInboxUpdatedHandler ()
            {
                if (cb_onInboxUpdated == null)
                    cb_onInboxUpdated = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnInboxUpdated);
                return cb_onInboxUpdated;
            }

            /// <summary>
            /// Java-to-managed entry: finds the managed IListener for the handle and calls its
            /// OnInboxUpdated.
            /// </summary>
            static void n_OnInboxUpdated (IntPtr jnienv, IntPtr native__this)
            {
                IListener __this = global::Java.Lang.Object.GetObject<IListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnInboxUpdated ();
            }
#pragma warning restore 0169

            /// <summary>
            /// Per-instance ID, because it is resolved on this object's class rather than a shared
            /// one.
            /// </summary>
            IntPtr id_onInboxUpdated;
            public void OnInboxUpdated ()
            {
                if (id_onInboxUpdated == IntPtr.Zero)
                    id_onInboxUpdated = JNIEnv.GetMethodID (class_ref, "onInboxUpdated", "()V");
                // Calls onInboxUpdated virtually on the wrapped Java object.
                JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onInboxUpdated);
            }
        }
    }
}
