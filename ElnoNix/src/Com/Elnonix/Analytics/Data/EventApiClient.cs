/*
 * Wraps a Java class as a managed peer so managed code can create and hold instances of it. The
 * public constructor builds a new Java object through JNI and passes it a Context. The protected
 * constructor adopts a Java reference that already exists. Both rely on the static member table,
 * which handles class lookup and constructor calls for every instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Elnonix.Analytics.Data
{
    /// <java-name>com/elnonix/analytics/data/EventApiClient</java-name>
    [global::Android.Runtime.Register ("com/elnonix/analytics/data/EventApiClient", DoNotGenerateAcw=true)]
    public partial class EventApiClient : global::Java.Lang.Object
    {
        /// <java-name>&lt;init&gt;</java-name>
        [global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe EventApiClient (global::Android.Content.Context p0)
            : base (
                global::System.IntPtr.Zero,
                global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already bound to this peer, so creating
            // another would make a second, orphaned Java object.
            if (Handle != global::System.IntPtr.Zero)
            {
                return;
            }

            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // A null Context is sent to Java as a null reference (IntPtr.Zero) rather than failing
            // on the Handle access.
            __args[0] = new JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
            var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
            // The peer must own the new reference before FinishCreateInstance runs, and both calls
            // must use the same signature and argument array.
            SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
        }

        /// <summary>
        /// Hides the base table, so lookups through this type resolve against this Java class name.
        /// </summary>
        internal static new readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/analytics/data/EventApiClient", typeof (EventApiClient));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override global::System.IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when the Java object already exists; transfer decides whether this peer takes over,
        /// copies or leaves the given reference.
        /// </summary>
        protected EventApiClient (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
