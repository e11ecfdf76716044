/*
 * A Java peer class that turns the inbox's onInboxUpdated callback into a .NET EventHandler call,
 * passing the stored sender and a new EventArgs. __IsEmpty reports whether no handler is attached.
 */
using System;
using Android.Runtime;

namespace ElnoNix.RichPush
{
    public partial class RichPushInbox
    {
        [global::Android.Runtime.Register ("mono/com/elnonix/richpush/RichPushInbox_ListenerImplementor")]
        internal sealed class IListenerImplementor : global::Java.Lang.Object, global::ElnoNix.RichPush.RichPushInbox.IListener {
            object sender;

            public EventHandler Handler;

            public IListenerImplementor (object sender) : base (global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/richpush/RichPushInbox_ListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }

            public void OnInboxUpdated ()
            {
                // Reads Handler once into a local, so a handler removed between the check and the
                // call cannot cause a null dereference.
                var __h = Handler;
                if (__h != null)
                    __h (this.sender, new global::System.EventArgs ());
            }

            internal static bool __IsEmpty (IListenerImplementor value)
            {
                return value.Handler == null;
            }
        }
    }
}
