/*
 * Exposes the Java comparator class nested in RichPushInbox as a java.util.Comparator. Two Compare
 * overloads exist: the Java class has a typed compare(RichPushMessage, RichPushMessage) alongside
 * the compare(Object, Object) that the Comparator interface declares. Each overload forwards to
 * its own Java method with a separately cached method ID. Each also has an n_ handler through
 * which Java reaches a managed override, created by the Get...Handler named in its Register
 * attribute. The one constructor adopts an existing Java handle, so instances wrap comparators
 * that already exist on the Java side.
 */
using System;
using Android.Runtime;

namespace ElnoNix.RichPush
{
    public partial class RichPushInbox
    {
        // Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.richpush']/class[@name='RichPushInbox.SentAtRichPushMessageComparator']"
        [global::Android.Runtime.Register ("com/elnonix/richpush/RichPushInbox$SentAtRichPushMessageComparator", DoNotGenerateAcw = true)]
        public class SentAtRichPushMessageComparator : global::Java.Lang.Object, global::Java.Util.IComparator
        {
            /// <summary>
            /// Cached class reference, filled in by class_ref on first use.
            /// </summary>
            internal static IntPtr java_class_handle;

            /// <summary>
            /// FindClass stores the class in java_class_handle through the ref argument, so later
            /// reads skip the lookup.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/elnonix/richpush/RichPushInbox$SentAtRichPushMessageComparator", ref java_class_handle);
                }
            }

            /// <summary>
            /// Java class and managed type used by both Compare overloads to decide between virtual
            /// and nonvirtual calls.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (SentAtRichPushMessageComparator); }
            }

            /// <summary>
            /// The only constructor: it adopts a Java reference, and transfer says whether this
            /// wrapper takes it over.
            /// </summary>
            protected SentAtRichPushMessageComparator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            static Delegate cb_compare_Lcom_elnonix_richpush_RichPushMessage_Lcom_elnonix_richpush_RichPushMessage_;
#pragma warning disable 0169
            /// <summary>
            /// Creates the delegate for the typed compare on first request and caches it.
            /// </summary>
            static Delegate GetCompare_Lcom_elnonix_richpush_RichPushMessage_Lcom_elnonix_richpush_RichPushMessage_Handler ()
            {
                if (cb_compare_Lcom_elnonix_richpush_RichPushMessage_Lcom_elnonix_richpush_RichPushMessage_ == null)
                    cb_compare_Lcom_elnonix_richpush_RichPushMessage_Lcom_elnonix_richpush_RichPushMessage_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_Compare_Lcom_elnonix_richpush_RichPushMessage_Lcom_elnonix_richpush_RichPushMessage_);
                return cb_compare_Lcom_elnonix_richpush_RichPushMessage_Lcom_elnonix_richpush_RichPushMessage_;
            }

            /// <summary>
            /// Java-to-managed entry for the typed compare: wraps both messages without owning
            /// their references and returns the managed Compare result.
            /// </summary>
            static int n_Compare_Lcom_elnonix_richpush_RichPushMessage_Lcom_elnonix_richpush_RichPushMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                global::ElnoNix.RichPush.RichPushInbox.SentAtRichPushMessageComparator __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox.SentAtRichPushMessageComparator> (native__this, JniHandleOwnership.DoNotTransfer);
                global::ElnoNix.RichPush.RichPushMessage p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::ElnoNix.RichPush.RichPushMessage p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushMessage> (native_p1, JniHandleOwnership.DoNotTransfer);
                int __ret = __this.Compare (p0, p1);
                return __ret;
            }
#pragma warning restore 0169

            /// <summary>
            /// Method ID for the typed compare, kept apart from the Object overload's ID because
            /// the JNI signatures differ.
            /// </summary>
            static IntPtr id_compare_Lcom_elnonix_richpush_RichPushMessage_Lcom_elnonix_richpush_RichPushMessage_;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.richpush']/class[@name='RichPushInbox.SentAtRichPushMessageComparator']/method[@name='compare' and count(parameter)=2 and parameter[1][@type='com.elnonix.richpush.RichPushMessage'] and parameter[2][@type='com.elnonix.richpush.RichPushMessage']]"
            [global::Android.Runtime.Register ("compare", "(Lcom/elnonix/richpush/RichPushMessage;Lcom/elnonix/richpush/RichPushMessage;)I", "GetCompare_Lcom_elnonix_richpush_RichPushMessage_Lcom_elnonix_richpush_RichPushMessage_Handler")]
            public virtual unsafe int Compare (global::ElnoNix.RichPush.RichPushMessage p0, global::ElnoNix.RichPush.RichPushMessage p1)
            {
                // The typed compare's ID is looked up once and reused.
                if (id_compare_Lcom_elnonix_richpush_RichPushMessage_Lcom_elnonix_richpush_RichPushMessage_ == IntPtr.Zero)
                    id_compare_Lcom_elnonix_richpush_RichPushMessage_Lcom_elnonix_richpush_RichPushMessage_ = JNIEnv.GetMethodID (class_ref, "compare", "(Lcom/elnonix/richpush/RichPushMessage;Lcom/elnonix/richpush/RichPushMessage;)I");
                // Two arguments in signature order; each message passes as its Java peer's handle.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                int __ret;
                // Under the Comparator contract, the int is negative when p0 sorts before p1, zero
                // when they tie, and positive otherwise. The exact type calls virtually; a
                // subclass calls Java nonvirtually so base.Compare does not recurse into its own
                // override.
                if (GetType () == ThresholdType)
                    __ret = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_compare_Lcom_elnonix_richpush_RichPushMessage_Lcom_elnonix_richpush_RichPushMessage_, __args);
                else
                    __ret = JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "compare", "(Lcom/elnonix/richpush/RichPushMessage;Lcom/elnonix/richpush/RichPushMessage;)I"), __args);
                return __ret;
            }

            /// <summary>
            /// Cached delegate for the Object-typed compare handler.
            /// </summary>
            static Delegate cb_compare_Ljava_lang_Object_Ljava_lang_Object_;
#pragma warning disable 0169
            /// <summary>
            /// Creates the Object-typed compare handler on first request.
            /// </summary>
            static Delegate GetCompare_Ljava_lang_Object_Ljava_lang_Object_Handler ()
            {
                if (cb_compare_Ljava_lang_Object_Ljava_lang_Object_ == null)
                    cb_compare_Ljava_lang_Object_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_Compare_Ljava_lang_Object_Ljava_lang_Object_);
                return cb_compare_Ljava_lang_Object_Ljava_lang_Object_;
            }

            /// <summary>
            /// Java-to-managed entry for compare(Object, Object): both arguments are wrapped as
            /// plain Java.Lang.Object without taking ownership.
            /// </summary>
            static int n_Compare_Ljava_lang_Object_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                global::ElnoNix.RichPush.RichPushInbox.SentAtRichPushMessageComparator __this = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushInbox.SentAtRichPushMessageComparator> (native__this, JniHandleOwnership.DoNotTransfer);
                global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
                int __ret = __this.Compare (p0, p1);
                return __ret;
            }
#pragma warning restore 0169

            /// <summary>
            /// Method ID for compare(Object, Object), the signature Java's Comparator interface
            /// declares.
            /// </summary>
            static IntPtr id_compare_Ljava_lang_Object_Ljava_lang_Object_;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.richpush']/class[@name='RichPushInbox.SentAtRichPushMessageComparator']/method[@name='compare' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.Object']]"
            [global::Android.Runtime.Register ("compare", "(Ljava/lang/Object;Ljava/lang/Object;)I", "GetCompare_Ljava_lang_Object_Ljava_lang_Object_Handler")]
            public virtual unsafe int Compare (global::Java.Lang.Object p0, global::Java.Lang.Object p1)
            {
                // The Object-typed compare's ID is resolved once on the class.
                if (id_compare_Ljava_lang_Object_Ljava_lang_Object_ == IntPtr.Zero)
                    id_compare_Ljava_lang_Object_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "compare", "(Ljava/lang/Object;Ljava/lang/Object;)I");
                JValue* __args = stackalloc JValue [2];
                // The arguments pass as plain object handles; the Java method receives whatever
                // objects are given.
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                int __ret;
                // Chooses virtual or nonvirtual dispatch the same way as the typed overload,
                // returning Java's int result.
                if (GetType () == ThresholdType)
                    __ret = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_compare_Ljava_lang_Object_Ljava_lang_Object_, __args);
                else
                    __ret = JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "compare", "(Ljava/lang/Object;Ljava/lang/Object;)I"), __args);
                return __ret;
            }

        }
    }
}
