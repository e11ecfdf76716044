/*
 * Exposes the Java class com.elnonix.richpush.RichPushInbox to managed code: its properties and
 * methods forward to the Java object through JNI, and each method ID is cached in a static field
 * after the first lookup. Each member pairs a managed call into Java with an n_ handler through
 * which Java reaches a managed override; a Get...Handler method named in the Register attribute
 * creates that handler on first use. On top of this sit managed conveniences. The OnInboxUpdated
 * event wraps each Action in a Listener and tracks it so it can be removed, and extra
 * FetchMessages and GetMessages overloads wrap delegates in Java-callable adapters. Collections
 * cross the boundary as Java List and Set handles.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace ElnoNix.RichPush
{
    [global::Android.Runtime.Register("com/elnonix/richpush/RichPushInbox", DoNotGenerateAcw = true)]
    public partial class RichPushInbox : global::ElnoNix.AirshipComponent
    {
        /// <summary>
        /// RegisterAttribute ties this constant to the Java field MESSAGE_DATA_SCHEME, so managed
        /// and Java code share the same value.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("MESSAGE_DATA_SCHEME")] public const string MessageDataScheme = "message";

        /// <summary>
        /// This constant and the one below mirror the Java intent action fields named in their
        /// attributes.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("VIEW_INBOX_INTENT_ACTION")] public const string ViewInboxIntentAction = "com.elnonix.VIEW_RICH_PUSH_INBOX";

        [global::Android.Runtime.RegisterAttribute("VIEW_MESSAGE_INTENT_ACTION")] public const string ViewMessageIntentAction = "com.elnonix.VIEW_RICH_PUSH_MESSAGE";

        /// <summary>
        /// Cached JNI class reference; `new` hides the field inherited from AirshipComponent, so
        /// this class resolves its own Java class.
        /// </summary>
        internal static new IntPtr java_class_handle;

        /// <summary>
        /// FindClass fills java_class_handle through the ref argument on the first read, and later
        /// reads return the cached handle.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/elnonix/richpush/RichPushInbox", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType name the Java class and managed type this wrapper
        /// binds. Every method below compares GetType() with ThresholdType to choose between a
        /// virtual and a nonvirtual Java call.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (RichPushInbox); }
        }

        /// <summary>
        /// Maps each Action added to OnInboxUpdated to the Listener built for it; remove needs this
        /// to find the Java-side object to unregister. Keys compare by delegate equality, so a
        /// delegate with the same method and target finds the same entry.
        /// </summary>
        private Dictionary<global::System.Action, Listener> eventHandlers = new Dictionary<global::System.Action, Listener> ();

        /// <summary>
        /// Managed event built on the Java listener API: each handler added becomes its own
        /// Listener, registered through AddListener.
        /// </summary>
        public event global::System.Action OnInboxUpdated
        {
            // The new Listener is registered with Java before it is recorded. If value is already
            // a key, Dictionary.Add throws ArgumentException after AddListener has run.
            add {
                var listener = new Listener (value);
                AddListener (listener);
                eventHandlers.Add (value, listener);
            }

            remove {

                // Removing a delegate that was never added, or was already removed, does nothing.
                // Otherwise the Java listener is unregistered first and the map entry dropped
                // after.
                if (eventHandlers.ContainsKey (value)) {
                    RemoveListener (eventHandlers [value]);
                    eventHandlers.Remove (value);
                }
            }
        }

        /// <summary>
        /// Java-callable adapter that turns the Java onInboxUpdated callback into a call of one
        /// Action. As a Java.Lang.Object it can be passed to AddListener and RemoveListener like
        /// any Java listener.
        /// </summary>
        internal class Listener : Java.Lang.Object, IListener
        {
            private System.Action listener;

            public Listener (System.Action listener)
            {
                this.listener = listener;
            }

            /// <summary>
            /// Runs when Java reports an inbox update; a null Action is skipped, so a Listener
            /// built from null does nothing.
            /// </summary>
            public void OnInboxUpdated ()
            {
                if (listener is not null)
                    listener.Invoke ();
            }

        }

        /// <summary>
        /// Adapter passed to the Java fetchMessages overloads: OnFinished forwards Java's success
        /// flag to the Action&lt;bool&gt;, and a null Action drops it.
        /// </summary>
        internal class FetchMessagesCallback : Java.Lang.Object, IFetchMessagesCallback
        {
            private global::System.Action<bool> callback;

            public FetchMessagesCallback (global::System.Action<bool> callback)
            {
                this.callback = callback;
            }

            public void OnFinished (bool success)
            {
                if (callback is not null)
                    callback.Invoke (success);
            }

        }

        /// <summary>
        /// Wraps the delegate and calls the IFetchMessagesCallback overload, returning the Java
        /// Cancelable it yields. A null callback is accepted and only means no one is told of the
        /// result.
        /// </summary>
        public global::ElnoNix.ICancelable FetchMessages (global::System.Action<bool> callback)
        {
            return this.FetchMessages (new FetchMessagesCallback (callback));
        }

        /// <summary>
        /// Same as the one-argument form, but passes the Looper through to the two-argument Java
        /// fetchMessages.
        /// </summary>
        public global::ElnoNix.ICancelable FetchMessages (global::System.Action<bool> callback, global::Android.OS.Looper looper)
        {
            return this.FetchMessages (new FetchMessagesCallback (callback), looper);
        }

        /// <summary>
        /// Public adapter from Func&lt;RichPushMessage, bool&gt; to the Java Predicate interface,
        /// for the filtered message getters.
        /// </summary>
        public class Predicate : Java.Lang.Object, IPredicate
        {
            private global::System.Func<RichPushMessage, bool> predicate;

            public Predicate (global::System.Func<RichPushMessage, bool> predicate)
            {
                this.predicate = predicate;
            }

            /// <summary>
            /// With no Func, every message gets true; otherwise the Func decides. Example: new
            /// Predicate(m =&gt; false).Apply(x) is false, while new Predicate(null).Apply(x) is
            /// true.
            /// </summary>
            public bool Apply (RichPushMessage message)
            {
                return predicate == null || predicate.Invoke (message);
            }
        }

        /// <summary>
        /// Wraps the Func in a Predicate and calls the IPredicate overload; a null Func yields a
        /// Predicate that answers true for every message.
        /// </summary>
        public global::System.Collections.Generic.IList<global::ElnoNix.RichPush.RichPushMessage> GetMessages (global::System.Func<RichPushMessage, bool> predicate)
        {
            return this.GetMessages (new Predicate (predicate));
        }

        /// <summary>
        /// Adopts an existing Java object; transfer says whether this wrapper takes over the
        /// reference.
        /// </summary>
        protected RichPushInbox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Cached method ID for the three-argument Java constructor, shared by all instances of the
        /// exact type.
        /// </summary>
        static IntPtr id_ctor_Landroid_content_Context_Lcom_elnonix_PreferenceDataStore_Lcom_elnonix_ActivityMonitor_;
        [Register (".ctor", "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/ActivityMonitor;)V", "")]
        public unsafe RichPushInbox (global::Android.Content.Context p0, global::ElnoNix.PreferenceDataStore p1, global::ElnoNix.ActivityMonitor p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle means Java is activating an object it already made, so the
            // constructor returns without creating another.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            // Arguments in Java signature order: Context, PreferenceDataStore, then
            // ActivityMonitor.
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            // A managed subclass instantiates its own Java class, found from its runtime type and
            // the signature. It then returns so the base-class path below does not run as well.
            if (GetType () != typeof (RichPushInbox)) {
                SetHandle (
                    JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/ActivityMonitor;)V", __args),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/ActivityMonitor;)V", __args);
                return;
            }

            // The constructor ID is looked up only on the first exact-type construction.
            if (id_ctor_Landroid_content_Context_Lcom_elnonix_PreferenceDataStore_Lcom_elnonix_ActivityMonitor_ == IntPtr.Zero)
                id_ctor_Landroid_content_Context_Lcom_elnonix_PreferenceDataStore_Lcom_elnonix_ActivityMonitor_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/ActivityMonitor;)V");
            // StartCreateInstance allocates the Java object and this wrapper takes the local
            // reference. FinishCreateInstance then runs the Java constructor on it with the same
            // arguments.
            SetHandle (
                JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_elnonix_PreferenceDataStore_Lcom_elnonix_ActivityMonitor_, __args),
                JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_elnonix_PreferenceDataStore_Lcom_elnonix_ActivityMonitor_, __args);
        }

        static Delegate cb_getCount;
#pragma warning disable 0169
        /// <summary>
        /// Creates the getCount handler delegate on first request and reuses it afterwards.
        /// </summary>
        static Delegate GetGetCountHandler ()
        {
            if (cb_getCount == null)
                cb_getCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCount);
            return cb_getCount;
        }

        /// <summary>
        /// Java-to-managed path for getCount: finds the peer without taking ownership of the handle
        /// and returns its Count, which may be a managed override.
        /// </summary>
        static int n_GetCount (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Count;
        }
#pragma warning restore 0169

        static IntPtr id_getCount;
        /// <summary>
        /// Reads Java getCount; the ID is cached in id_getCount on the first read.
        /// </summary>
        public virtual int Count {
            [Register ("getCount", "()I", "GetGetCountHandler")]
            get {
                if (id_getCount == IntPtr.Zero)
                    id_getCount = JNIEnv.GetMethodID (class_ref, "getCount", "()I");
                // The exact type calls Java virtually. A subclass calls the Java implementation
                // nonvirtually so base.Count does not recurse into its own override; that branch
                // looks the method ID up again on each call.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getCount);
                else
                    return JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCount", "()I"));
            }
        }

        static Delegate cb_getMessageIds;
#pragma warning disable 0169
        static Delegate GetGetMessageIdsHandler ()
        {
            if (cb_getMessageIds == null)
                cb_getMessageIds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessageIds);
            return cb_getMessageIds;
        }

        /// <summary>
        /// Turns the managed collection into a new Java Set local reference, which is what Java
        /// receives back from getMessageIds.
        /// </summary>
        static IntPtr n_GetMessageIds (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaSet<string>.ToLocalJniHandle (__this.MessageIds);
        }
#pragma warning restore 0169

        static IntPtr id_getMessageIds;
        /// <summary>
        /// Java returns a Set of message IDs; FromJniHandle with TransferLocalRef hands that local
        /// reference to the returned wrapper.
        /// </summary>
        public virtual ICollection<string> MessageIds {
            [Register ("getMessageIds", "()Ljava/util/Set;", "GetGetMessageIdsHandler")]
            get {
                if (id_getMessageIds == IntPtr.Zero)
                    id_getMessageIds = JNIEnv.GetMethodID (class_ref, "getMessageIds", "()Ljava/util/Set;");
                if (GetType () == ThresholdType)
                    return JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getMessageIds), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaSet<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMessageIds", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getMessages;
#pragma warning disable 0169
        static Delegate GetGetMessagesHandler ()
        {
            if (cb_getMessages == null)
                cb_getMessages = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessages);
            return cb_getMessages;
        }

        /// <summary>
        /// Turns the managed message list into a Java List local reference for the Java caller.
        /// </summary>
        static IntPtr n_GetMessages (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaList<global::ElnoNix.RichPush.RichPushMessage>.ToLocalJniHandle (__this.Messages);
        }
#pragma warning restore 0169

        static IntPtr id_getMessages;
        /// <summary>
        /// Wraps the Java List from getMessages as an IList; the wrapper takes over the returned
        /// local reference.
        /// </summary>
        public virtual IList<global::ElnoNix.RichPush.RichPushMessage> Messages {
            [Register ("getMessages", "()Ljava/util/List;", "GetGetMessagesHandler")]
            get {
                if (id_getMessages == IntPtr.Zero)
                    id_getMessages = JNIEnv.GetMethodID (class_ref, "getMessages", "()Ljava/util/List;");
                if (GetType () == ThresholdType)
                    return JavaList<global::ElnoNix.RichPush.RichPushMessage>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getMessages), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaList<global::ElnoNix.RichPush.RichPushMessage>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMessages", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getReadCount;
#pragma warning disable 0169
        static Delegate GetGetReadCountHandler ()
        {
            if (cb_getReadCount == null)
                cb_getReadCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetReadCount);
            return cb_getReadCount;
        }

        /// <summary>
        /// Java-to-managed path for getReadCount, returning the managed ReadCount.
        /// </summary>
        static int n_GetReadCount (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ReadCount;
        }
#pragma warning restore 0169

        static IntPtr id_getReadCount;
        /// <summary>
        /// Reads Java getReadCount, with the same cached-ID and virtual-or-nonvirtual choice as
        /// Count.
        /// </summary>
        public virtual int ReadCount {
            [Register ("getReadCount", "()I", "GetGetReadCountHandler")]
            get {
                if (id_getReadCount == IntPtr.Zero)
                    id_getReadCount = JNIEnv.GetMethodID (class_ref, "getReadCount", "()I");
                if (GetType () == ThresholdType)
                    return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getReadCount);
                else
                    return JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getReadCount", "()I"));
            }
        }

        static Delegate cb_getReadMessages;
#pragma warning disable 0169
        static Delegate GetGetReadMessagesHandler ()
        {
            if (cb_getReadMessages == null)
                cb_getReadMessages = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetReadMessages);
            return cb_getReadMessages;
        }

        static IntPtr n_GetReadMessages (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the managed ReadMessages list into a Java List handle for the Java caller.
            return JavaList<global::ElnoNix.RichPush.RichPushMessage>.ToLocalJniHandle (__this.ReadMessages);
        }
#pragma warning restore 0169

        static IntPtr id_getReadMessages;
        /// <summary>
        /// Wraps the Java List from getReadMessages, taking over the returned local reference.
        /// </summary>
        public virtual IList<global::ElnoNix.RichPush.RichPushMessage> ReadMessages {
            [Register ("getReadMessages", "()Ljava/util/List;", "GetGetReadMessagesHandler")]
            get {
                if (id_getReadMessages == IntPtr.Zero)
                    id_getReadMessages = JNIEnv.GetMethodID (class_ref, "getReadMessages", "()Ljava/util/List;");
                if (GetType () == ThresholdType)
                    return JavaList<global::ElnoNix.RichPush.RichPushMessage>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getReadMessages), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaList<global::ElnoNix.RichPush.RichPushMessage>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getReadMessages", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getUnreadCount;
#pragma warning disable 0169
        static Delegate GetGetUnreadCountHandler ()
        {
            if (cb_getUnreadCount == null)
                cb_getUnreadCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetUnreadCount);
            return cb_getUnreadCount;
        }

        static int n_GetUnreadCount (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Java-to-managed path for getUnreadCount.
            return __this.UnreadCount;
        }
#pragma warning restore 0169

        static IntPtr id_getUnreadCount;
        /// <summary>
        /// Reads Java getUnreadCount through the cached ID.
        /// </summary>
        public virtual int UnreadCount {
            [Register ("getUnreadCount", "()I", "GetGetUnreadCountHandler")]
            get {
                if (id_getUnreadCount == IntPtr.Zero)
                    id_getUnreadCount = JNIEnv.GetMethodID (class_ref, "getUnreadCount", "()I");
                if (GetType () == ThresholdType)
                    return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getUnreadCount);
                else
                    return JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUnreadCount", "()I"));
            }
        }

        static Delegate cb_getUnreadMessages;
#pragma warning disable 0169
        static Delegate GetGetUnreadMessagesHandler ()
        {
            if (cb_getUnreadMessages == null)
                cb_getUnreadMessages = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUnreadMessages);
            return cb_getUnreadMessages;
        }

        static IntPtr n_GetUnreadMessages (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the managed UnreadMessages list into a Java List handle.
            return JavaList<global::ElnoNix.RichPush.RichPushMessage>.ToLocalJniHandle (__this.UnreadMessages);
        }
#pragma warning restore 0169

        static IntPtr id_getUnreadMessages;
        /// <summary>
        /// Wraps the Java List from getUnreadMessages as an IList.
        /// </summary>
        public virtual IList<global::ElnoNix.RichPush.RichPushMessage> UnreadMessages {
            [Register ("getUnreadMessages", "()Ljava/util/List;", "GetGetUnreadMessagesHandler")]
            get {
                if (id_getUnreadMessages == IntPtr.Zero)
                    id_getUnreadMessages = JNIEnv.GetMethodID (class_ref, "getUnreadMessages", "()Ljava/util/List;");
                if (GetType () == ThresholdType)
                    return JavaList<global::ElnoNix.RichPush.RichPushMessage>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getUnreadMessages), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaList<global::ElnoNix.RichPush.RichPushMessage>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUnreadMessages", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getUser;
#pragma warning disable 0169
        static Delegate GetGetUserHandler ()
        {
            if (cb_getUser == null)
                cb_getUser = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUser);
            return cb_getUser;
        }

        static IntPtr n_GetUser (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Hands Java a local reference to the Java peer of the managed User.
            return JNIEnv.ToLocalJniHandle (__this.User);
        }
#pragma warning restore 0169

        static IntPtr id_getUser;
        /// <summary>
        /// GetObject returns the managed wrapper for the Java RichPushUser, taking over the local
        /// reference; a null Java result gives null.
        /// </summary>
        public virtual global::ElnoNix.RichPush.RichPushUser User {
            [Register ("getUser", "()Lcom/elnonix/richpush/RichPushUser;", "GetGetUserHandler")]
            get {
                if (id_getUser == IntPtr.Zero)
                    id_getUser = JNIEnv.GetMethodID (class_ref, "getUser", "()Lcom/elnonix/richpush/RichPushUser;");
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushUser> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getUser), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushUser> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUser", "()Lcom/elnonix/richpush/RichPushUser;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_addListener_Lcom_elnonix_richpush_RichPushInbox_Listener_;
#pragma warning disable 0169
        static Delegate GetAddListener_Lcom_elnonix_richpush_RichPushInbox_Listener_Handler ()
        {
            if (cb_addListener_Lcom_elnonix_richpush_RichPushInbox_Listener_ == null)
                cb_addListener_Lcom_elnonix_richpush_RichPushInbox_Listener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddListener_Lcom_elnonix_richpush_RichPushInbox_Listener_);
            return cb_addListener_Lcom_elnonix_richpush_RichPushInbox_Listener_;
        }

        static void n_AddListener_Lcom_elnonix_richpush_RichPushInbox_Listener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The listener argument belongs to Java, so it is wrapped with DoNotTransfer and its
            // reference is not freed here.
            IListener p0 = global::Java.Lang.Object.GetObject<IListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AddListener (p0);
        }
#pragma warning restore 0169

        static IntPtr id_addListener_Lcom_elnonix_richpush_RichPushInbox_Listener_;
        /// <summary>
        /// Registers a Java listener; the OnInboxUpdated add accessor calls it with a Listener
        /// adapter, so a managed caller can use either route.
        /// </summary>
        [Register ("addListener", "(Lcom/elnonix/richpush/RichPushInbox$Listener;)V", "GetAddListener_Lcom_elnonix_richpush_RichPushInbox_Listener_Handler")]
        public virtual unsafe void AddListener (IListener p0)
        {
            if (id_addListener_Lcom_elnonix_richpush_RichPushInbox_Listener_ == IntPtr.Zero)
                id_addListener_Lcom_elnonix_richpush_RichPushInbox_Listener_ = JNIEnv.GetMethodID (class_ref, "addListener", "(Lcom/elnonix/richpush/RichPushInbox$Listener;)V");
            JValue* __args = stackalloc JValue [1];
            // A managed IListener passes as the handle of its Java peer.
            __args [0] = new JValue (p0);
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addListener_Lcom_elnonix_richpush_RichPushInbox_Listener_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addListener", "(Lcom/elnonix/richpush/RichPushInbox$Listener;)V"), __args);
        }

        static Delegate cb_deleteMessages_Ljava_util_Set_;
#pragma warning disable 0169
        static Delegate GetDeleteMessages_Ljava_util_Set_Handler ()
        {
            if (cb_deleteMessages_Ljava_util_Set_ == null)
                cb_deleteMessages_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DeleteMessages_Ljava_util_Set_);
            return cb_deleteMessages_Ljava_util_Set_;
        }

        static void n_DeleteMessages_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming Java Set as ICollection<string> without owning it, so the Java
            // caller's reference stays valid.
            ICollection<string> p0 = JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.DeleteMessages (p0);
        }
#pragma warning restore 0169

        static IntPtr id_deleteMessages_Ljava_util_Set_;
        /// <summary>
        /// Deletes the messages whose IDs are in p0; the managed collection is turned into a Java
        /// Set for the call.
        /// </summary>
        [Register ("deleteMessages", "(Ljava/util/Set;)V", "GetDeleteMessages_Ljava_util_Set_Handler")]
        public virtual unsafe void DeleteMessages (ICollection<string> p0)
        {
            if (id_deleteMessages_Ljava_util_Set_ == IntPtr.Zero)
                id_deleteMessages_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "deleteMessages", "(Ljava/util/Set;)V");
            // Builds a new Java Set local reference from the IDs; it must be freed, hence the
            // try/finally.
            IntPtr native_p0 = JavaSet<string>.ToLocalJniHandle (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_deleteMessages_Ljava_util_Set_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "deleteMessages", "(Ljava/util/Set;)V"), __args);
            } finally {
                // Frees the Set reference even when the Java call throws, so repeated calls do not
                // pile up local references.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static Delegate cb_fetchMessages;
#pragma warning disable 0169
        static Delegate GetFetchMessagesHandler ()
        {
            if (cb_fetchMessages == null)
                cb_fetchMessages = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_FetchMessages);
            return cb_fetchMessages;
        }

        static void n_FetchMessages (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Java-to-managed path for the no-argument fetchMessages.
            __this.FetchMessages ();
        }
#pragma warning restore 0169

        static IntPtr id_fetchMessages;
        /// <summary>
        /// Starts a fetch with no callback and no Cancelable returned.
        /// </summary>
        [Register ("fetchMessages", "()V", "GetFetchMessagesHandler")]
        public virtual void FetchMessages ()
        {
            if (id_fetchMessages == IntPtr.Zero)
                id_fetchMessages = JNIEnv.GetMethodID (class_ref, "fetchMessages", "()V");
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_fetchMessages);
            else
                JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fetchMessages", "()V"));
        }

        static Delegate cb_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_;
#pragma warning disable 0169
        static Delegate GetFetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Handler ()
        {
            if (cb_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_ == null)
                cb_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_);
            return cb_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_;
        }

        static IntPtr n_FetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The callback argument is wrapped without owning its reference.
            IFetchMessagesCallback p0 = global::Java.Lang.Object.GetObject<IFetchMessagesCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The managed result is turned into a local handle, the form Java expects for the
            // returned Cancelable.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FetchMessages (p0));
            return __ret;
        }
#pragma warning restore 0169

        static IntPtr id_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_;
        /// <summary>
        /// Passes the callback to Java and wraps the returned Cancelable as ICancelable, taking
        /// over its local reference.
        /// </summary>
        [Register ("fetchMessages", "(Lcom/elnonix/richpush/RichPushInbox$FetchMessagesCallback;)Lcom/elnonix/Cancelable;", "GetFetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Handler")]
        public virtual unsafe global::ElnoNix.ICancelable FetchMessages (IFetchMessagesCallback p0)
        {
            if (id_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_ == IntPtr.Zero)
                id_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_ = JNIEnv.GetMethodID (class_ref, "fetchMessages", "(Lcom/elnonix/richpush/RichPushInbox$FetchMessagesCallback;)Lcom/elnonix/Cancelable;");
            JValue* __args = stackalloc JValue [1];
            // A managed FetchMessagesCallback passes as its Java peer's handle, so Java can call
            // OnFinished back on it.
            __args [0] = new JValue (p0);
            global::ElnoNix.ICancelable __ret;
            if (GetType () == ThresholdType)
                __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.ICancelable> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_, __args), JniHandleOwnership.TransferLocalRef);
            else
                __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.ICancelable> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fetchMessages", "(Lcom/elnonix/richpush/RichPushInbox$FetchMessagesCallback;)Lcom/elnonix/Cancelable;"), __args), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

        static Delegate cb_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_;
#pragma warning disable 0169
        static Delegate GetFetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_Handler ()
        {
            if (cb_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_ == null)
                cb_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_FetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_);
            return cb_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_;
        }

        static IntPtr n_FetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IFetchMessagesCallback p0 = global::Java.Lang.Object.GetObject<IFetchMessagesCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
            // Both arguments are wrapped with DoNotTransfer because Java still owns them.
            global::Android.OS.Looper p1 = global::Java.Lang.Object.GetObject<global::Android.OS.Looper> (native_p1, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FetchMessages (p0, p1));
            return __ret;
        }
#pragma warning restore 0169

        static IntPtr id_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_;
        /// <summary>
        /// Like the one-argument overload, but also passes a Looper to Java.
        /// </summary>
        [Register ("fetchMessages", "(Lcom/elnonix/richpush/RichPushInbox$FetchMessagesCallback;Landroid/os/Looper;)Lcom/elnonix/Cancelable;", "GetFetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_Handler")]
        public virtual unsafe global::ElnoNix.ICancelable FetchMessages (IFetchMessagesCallback p0, global::Android.OS.Looper p1)
        {
            if (id_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_ == IntPtr.Zero)
                id_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_ = JNIEnv.GetMethodID (class_ref, "fetchMessages", "(Lcom/elnonix/richpush/RichPushInbox$FetchMessagesCallback;Landroid/os/Looper;)Lcom/elnonix/Cancelable;");
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            // Arguments in Java signature order: callback, then Looper.
            __args [1] = new JValue (p1);
            global::ElnoNix.ICancelable __ret;
            if (GetType () == ThresholdType)
                __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.ICancelable> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_fetchMessages_Lcom_elnonix_richpush_RichPushInbox_FetchMessagesCallback_Landroid_os_Looper_, __args), JniHandleOwnership.TransferLocalRef);
            else
                __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.ICancelable> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fetchMessages", "(Lcom/elnonix/richpush/RichPushInbox$FetchMessagesCallback;Landroid/os/Looper;)Lcom/elnonix/Cancelable;"), __args), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

        static Delegate cb_getMessage_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetGetMessage_Ljava_lang_String_Handler ()
        {
            if (cb_getMessage_Ljava_lang_String_ == null)
                cb_getMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetMessage_Ljava_lang_String_);
            return cb_getMessage_Ljava_lang_String_;
        }

        static IntPtr n_GetMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the Java string argument to a managed string without freeing Java's
            // reference.
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetMessage (p0));
            return __ret;
        }
#pragma warning restore 0169

        static IntPtr id_getMessage_Ljava_lang_String_;
        /// <summary>
        /// Looks up one message by the string p0 through Java getMessage.
        /// </summary>
        [Register ("getMessage", "(Ljava/lang/String;)Lcom/elnonix/richpush/RichPushMessage;", "GetGetMessage_Ljava_lang_String_Handler")]
        public virtual unsafe global::ElnoNix.RichPush.RichPushMessage GetMessage (string p0)
        {
            if (id_getMessage_Ljava_lang_String_ == IntPtr.Zero)
                id_getMessage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getMessage", "(Ljava/lang/String;)Lcom/elnonix/richpush/RichPushMessage;");
            // Creates a Java string local reference from p0; the finally block below frees it.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                global::ElnoNix.RichPush.RichPushMessage __ret;
                // GetObject gives the managed wrapper of the returned message and takes over its
                // local reference; a null Java result comes back as null.
                if (GetType () == ThresholdType)
                    __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushMessage> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getMessage_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushMessage> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMessage", "(Ljava/lang/String;)Lcom/elnonix/richpush/RichPushMessage;"), __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
                // The string reference is freed whether the call returns or throws.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static Delegate cb_getMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_;
#pragma warning disable 0169
        static Delegate GetGetMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_Handler ()
        {
            if (cb_getMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ == null)
                cb_getMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_);
            return cb_getMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_;
        }

        static IntPtr n_GetMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Java predicate is wrapped without ownership before being handed to the managed
            // GetMessages.
            IPredicate p0 = global::Java.Lang.Object.GetObject<IPredicate> (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JavaList<global::ElnoNix.RichPush.RichPushMessage>.ToLocalJniHandle (__this.GetMessages (p0));
            return __ret;
        }
#pragma warning restore 0169

        static IntPtr id_getMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_;
        /// <summary>
        /// Passes the predicate's Java handle to Java getMessages and wraps the List it returns. A
        /// managed Predicate adapter reaches Java as its peer.
        /// </summary>
        [Register ("getMessages", "(Lcom/elnonix/richpush/RichPushInbox$Predicate;)Ljava/util/List;", "GetGetMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_Handler")]
        public virtual unsafe IList<global::ElnoNix.RichPush.RichPushMessage> GetMessages (IPredicate p0)
        {
            if (id_getMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ == IntPtr.Zero)
                id_getMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ = JNIEnv.GetMethodID (class_ref, "getMessages", "(Lcom/elnonix/richpush/RichPushInbox$Predicate;)Ljava/util/List;");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            IList<global::ElnoNix.RichPush.RichPushMessage> __ret;
            if (GetType () == ThresholdType)
                __ret = JavaList<global::ElnoNix.RichPush.RichPushMessage>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_, __args), JniHandleOwnership.TransferLocalRef);
            else
                __ret = JavaList<global::ElnoNix.RichPush.RichPushMessage>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMessages", "(Lcom/elnonix/richpush/RichPushInbox$Predicate;)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

        static Delegate cb_getReadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_;
#pragma warning disable 0169
        static Delegate GetGetReadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_Handler ()
        {
            if (cb_getReadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ == null)
                cb_getReadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetReadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_);
            return cb_getReadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_;
        }

        static IntPtr n_GetReadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IPredicate p0 = global::Java.Lang.Object.GetObject<IPredicate> (native_p0, JniHandleOwnership.DoNotTransfer);
            // Java-to-managed path for filtered read messages, converting the managed result back
            // to a Java List.
            IntPtr __ret = JavaList<global::ElnoNix.RichPush.RichPushMessage>.ToLocalJniHandle (__this.GetReadMessages (p0));
            return __ret;
        }
#pragma warning restore 0169

        static IntPtr id_getReadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_;
        /// <summary>
        /// Filtered read messages: the predicate goes to Java getReadMessages and the returned List
        /// is wrapped, taking over its local reference.
        /// </summary>
        [Register ("getReadMessages", "(Lcom/elnonix/richpush/RichPushInbox$Predicate;)Ljava/util/List;", "GetGetReadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_Handler")]
        public virtual unsafe IList<global::ElnoNix.RichPush.RichPushMessage> GetReadMessages (IPredicate p0)
        {
            if (id_getReadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ == IntPtr.Zero)
                id_getReadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ = JNIEnv.GetMethodID (class_ref, "getReadMessages", "(Lcom/elnonix/richpush/RichPushInbox$Predicate;)Ljava/util/List;");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            IList<global::ElnoNix.RichPush.RichPushMessage> __ret;
            if (GetType () == ThresholdType)
                __ret = JavaList<global::ElnoNix.RichPush.RichPushMessage>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getReadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_, __args), JniHandleOwnership.TransferLocalRef);
            else
                __ret = JavaList<global::ElnoNix.RichPush.RichPushMessage>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getReadMessages", "(Lcom/elnonix/richpush/RichPushInbox$Predicate;)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

        static Delegate cb_getUnreadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_;
#pragma warning disable 0169
        static Delegate GetGetUnreadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_Handler ()
        {
            if (cb_getUnreadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ == null)
                cb_getUnreadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetUnreadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_);
            return cb_getUnreadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_;
        }

        static IntPtr n_GetUnreadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IPredicate p0 = global::Java.Lang.Object.GetObject<IPredicate> (native_p0, JniHandleOwnership.DoNotTransfer);
            // Java-to-managed path for filtered unread messages.
            IntPtr __ret = JavaList<global::ElnoNix.RichPush.RichPushMessage>.ToLocalJniHandle (__this.GetUnreadMessages (p0));
            return __ret;
        }
#pragma warning restore 0169

        static IntPtr id_getUnreadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_;
        /// <summary>
        /// Filtered unread messages through Java getUnreadMessages, with the same argument and
        /// result handling as GetReadMessages.
        /// </summary>
        [Register ("getUnreadMessages", "(Lcom/elnonix/richpush/RichPushInbox$Predicate;)Ljava/util/List;", "GetGetUnreadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_Handler")]
        public virtual unsafe IList<global::ElnoNix.RichPush.RichPushMessage> GetUnreadMessages (IPredicate p0)
        {
            if (id_getUnreadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ == IntPtr.Zero)
                id_getUnreadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_ = JNIEnv.GetMethodID (class_ref, "getUnreadMessages", "(Lcom/elnonix/richpush/RichPushInbox$Predicate;)Ljava/util/List;");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            IList<global::ElnoNix.RichPush.RichPushMessage> __ret;
            if (GetType () == ThresholdType)
                __ret = JavaList<global::ElnoNix.RichPush.RichPushMessage>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getUnreadMessages_Lcom_elnonix_richpush_RichPushInbox_Predicate_, __args), JniHandleOwnership.TransferLocalRef);
            else
                __ret = JavaList<global::ElnoNix.RichPush.RichPushMessage>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUnreadMessages", "(Lcom/elnonix/richpush/RichPushInbox$Predicate;)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

        static Delegate cb_markMessagesRead_Ljava_util_Set_;
#pragma warning disable 0169
        static Delegate GetMarkMessagesRead_Ljava_util_Set_Handler ()
        {
            if (cb_markMessagesRead_Ljava_util_Set_ == null)
                cb_markMessagesRead_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_MarkMessagesRead_Ljava_util_Set_);
            return cb_markMessagesRead_Ljava_util_Set_;
        }

        static void n_MarkMessagesRead_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The incoming Java Set of IDs is wrapped without taking ownership.
            ICollection<string> p0 = JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.MarkMessagesRead (p0);
        }
#pragma warning restore 0169

        static IntPtr id_markMessagesRead_Ljava_util_Set_;
        /// <summary>
        /// Marks the messages whose IDs are in p0 as read, passing the IDs to Java as a Set.
        /// </summary>
        [Register ("markMessagesRead", "(Ljava/util/Set;)V", "GetMarkMessagesRead_Ljava_util_Set_Handler")]
        public virtual unsafe void MarkMessagesRead (ICollection<string> p0)
        {
            if (id_markMessagesRead_Ljava_util_Set_ == IntPtr.Zero)
                id_markMessagesRead_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "markMessagesRead", "(Ljava/util/Set;)V");
            // New Java Set local reference, freed in the finally block below.
            IntPtr native_p0 = JavaSet<string>.ToLocalJniHandle (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_markMessagesRead_Ljava_util_Set_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "markMessagesRead", "(Ljava/util/Set;)V"), __args);
            } finally {
                // Released even if markMessagesRead throws.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static Delegate cb_markMessagesUnread_Ljava_util_Set_;
#pragma warning disable 0169
        static Delegate GetMarkMessagesUnread_Ljava_util_Set_Handler ()
        {
            if (cb_markMessagesUnread_Ljava_util_Set_ == null)
                cb_markMessagesUnread_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_MarkMessagesUnread_Ljava_util_Set_);
            return cb_markMessagesUnread_Ljava_util_Set_;
        }

        static void n_MarkMessagesUnread_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            ICollection<string> p0 = JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.MarkMessagesUnread (p0);
        }
#pragma warning restore 0169

        static IntPtr id_markMessagesUnread_Ljava_util_Set_;
        /// <summary>
        /// Marks the messages whose IDs are in p0 as unread, with the same Set conversion and
        /// cleanup as MarkMessagesRead.
        /// </summary>
        [Register ("markMessagesUnread", "(Ljava/util/Set;)V", "GetMarkMessagesUnread_Ljava_util_Set_Handler")]
        public virtual unsafe void MarkMessagesUnread (ICollection<string> p0)
        {
            if (id_markMessagesUnread_Ljava_util_Set_ == IntPtr.Zero)
                id_markMessagesUnread_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "markMessagesUnread", "(Ljava/util/Set;)V");
            IntPtr native_p0 = JavaSet<string>.ToLocalJniHandle (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_markMessagesUnread_Ljava_util_Set_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "markMessagesUnread", "(Ljava/util/Set;)V"), __args);
            } finally {
                // Frees the temporary Set reference on every exit path.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static Delegate cb_removeListener_Lcom_elnonix_richpush_RichPushInbox_Listener_;
#pragma warning disable 0169
        static Delegate GetRemoveListener_Lcom_elnonix_richpush_RichPushInbox_Listener_Handler ()
        {
            if (cb_removeListener_Lcom_elnonix_richpush_RichPushInbox_Listener_ == null)
                cb_removeListener_Lcom_elnonix_richpush_RichPushInbox_Listener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveListener_Lcom_elnonix_richpush_RichPushInbox_Listener_);
            return cb_removeListener_Lcom_elnonix_richpush_RichPushInbox_Listener_;
        }

        static void n_RemoveListener_Lcom_elnonix_richpush_RichPushInbox_Listener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IListener p0 = global::Java.Lang.Object.GetObject<IListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveListener (p0);
        }
#pragma warning restore 0169

        static IntPtr id_removeListener_Lcom_elnonix_richpush_RichPushInbox_Listener_;
        /// <summary>
        /// Unregisters a Java listener. The OnInboxUpdated remove accessor passes the exact
        /// Listener instance it stored, so removeListener receives the same Java object that
        /// addListener did.
        /// </summary>
        [Register ("removeListener", "(Lcom/elnonix/richpush/RichPushInbox$Listener;)V", "GetRemoveListener_Lcom_elnonix_richpush_RichPushInbox_Listener_Handler")]
        public virtual unsafe void RemoveListener (IListener p0)
        {
            if (id_removeListener_Lcom_elnonix_richpush_RichPushInbox_Listener_ == IntPtr.Zero)
                id_removeListener_Lcom_elnonix_richpush_RichPushInbox_Listener_ = JNIEnv.GetMethodID (class_ref, "removeListener", "(Lcom/elnonix/richpush/RichPushInbox$Listener;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_removeListener_Lcom_elnonix_richpush_RichPushInbox_Listener_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeListener", "(Lcom/elnonix/richpush/RichPushInbox$Listener;)V"), __args);
        }

        static Delegate cb_startInboxActivity;
#pragma warning disable 0169
        static Delegate GetStartInboxActivityHandler ()
        {
            if (cb_startInboxActivity == null)
                cb_startInboxActivity = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartInboxActivity);
            return cb_startInboxActivity;
        }

        static void n_StartInboxActivity (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.StartInboxActivity ();
        }
#pragma warning restore 0169

        static IntPtr id_startInboxActivity;
        /// <summary>
        /// Calls Java startInboxActivity with no arguments.
        /// </summary>
        [Register ("startInboxActivity", "()V", "GetStartInboxActivityHandler")]
        public virtual void StartInboxActivity ()
        {
            if (id_startInboxActivity == IntPtr.Zero)
                id_startInboxActivity = JNIEnv.GetMethodID (class_ref, "startInboxActivity", "()V");
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_startInboxActivity);
            else
                JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startInboxActivity", "()V"));
        }

        static Delegate cb_startMessageActivity_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetStartMessageActivity_Ljava_lang_String_Handler ()
        {
            if (cb_startMessageActivity_Ljava_lang_String_ == null)
                cb_startMessageActivity_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartMessageActivity_Ljava_lang_String_);
            return cb_startMessageActivity_Ljava_lang_String_;
        }

        static void n_StartMessageActivity_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::ElnoNix.RichPush.RichPushInbox __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Java string argument becomes a managed string; Java keeps its reference.
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.StartMessageActivity (p0);
        }
#pragma warning restore 0169

        static IntPtr id_startMessageActivity_Ljava_lang_String_;
        /// <summary>
        /// Calls Java startMessageActivity with the string p0.
        /// </summary>
        [Register ("startMessageActivity", "(Ljava/lang/String;)V", "GetStartMessageActivity_Ljava_lang_String_Handler")]
        public virtual unsafe void StartMessageActivity (string p0)
        {
            if (id_startMessageActivity_Ljava_lang_String_ == IntPtr.Zero)
                id_startMessageActivity_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "startMessageActivity", "(Ljava/lang/String;)V");
            // Java string local reference for p0, released in the finally block.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_startMessageActivity_Ljava_lang_String_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startMessageActivity", "(Ljava/lang/String;)V"), __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Builds an IListenerImplementor whose sender is this inbox, so events it raises report
        /// the inbox as their source.
        /// </summary>
        private IListenerImplementor __CreateIListenerImplementor ()
        {
            return new IListenerImplementor (this);
        }
    }
}
