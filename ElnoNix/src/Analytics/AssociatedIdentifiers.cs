/*
 * Wraps a Java analytics object that holds an advertising ID, a limit-ad-tracking flag and a
 * string-to-string identifier map, along with its nested Editor, so that managed code can read and
 * change them through JNI. Each instance member looks up its Java method ID on first use, caches
 * it in a static field, and then calls into Java. It makes a plain virtual call when the object is
 * exactly the bound type, and a nonvirtual call against the bound Java class when it is a managed
 * subclass. Each overridable member also has a lazily built delegate and a static n_ callback.
 * These let a Java call reach a managed override, converting arguments and results between JNI
 * handles and managed values. Editor methods return an Editor, and EditorInvoker gives the
 * abstract Editor a concrete type for wrapping Java references.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using ElnoNix.Json;

namespace ElnoNix.Analytics
{
    /// <summary>
    /// Binds this type to the named Java class, and DoNotGenerateAcw stops a Java callable wrapper
    /// being emitted for it, because the Java class already exists.
    /// </summary>
    [Register ("com/elnonix/analytics/AssociatedIdentifiers", DoNotGenerateAcw=true)]
    public class AssociatedIdentifiers : Java.Lang.Object, IJsonSerializable
    {
        /// <summary>
        /// Cached global reference to the Java class; it stays IntPtr.Zero until class_ref is first
        /// read.
        /// </summary>
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref {
            get {
                // Passing the field by ref lets FindClass store the handle on the first call and
                // hand back the cached value on later calls.
                return JNIEnv.FindClass ("com/elnonix/analytics/AssociatedIdentifiers", ref java_class_handle);
            }
        }

        /// <summary>
        /// The Java class that the nonvirtual calls below target when the instance is a managed
        /// subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Each member compares GetType() with this; equality means the object is exactly
        /// AssociatedIdentifiers and not a managed subclass.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (AssociatedIdentifiers); }
        }

        /// <summary>
        /// Wraps an existing Java reference; transfer decides whether this wrapper takes ownership
        /// of that reference or leaves it with the caller.
        /// </summary>
        protected AssociatedIdentifiers (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Holds the delegate for Java-to-managed calls of getAdvertisingId; it is built only once,
        /// on the first handler request.
        /// </summary>
        static Delegate cb_getAdvertisingId;
#pragma warning disable 0169
        /// <summary>
        /// This method is named in the Register attribute on AdvertisingId, and the runtime looks
        /// it up by name when a managed subclass is registered, so that Java calls to
        /// getAdvertisingId reach the managed override.
        /// </summary>
        static Delegate GetGetAdvertisingIdHandler ()
        {
            if (cb_getAdvertisingId == null)
                cb_getAdvertisingId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAdvertisingId);
            return cb_getAdvertisingId;
        }

        /// <summary>
        /// Entry point from Java: native__this still belongs to the Java caller, hence
        /// DoNotTransfer, and the managed string result is turned into a new Java string local
        /// reference for Java to receive.
        /// </summary>
        static IntPtr n_GetAdvertisingId (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.Analytics.AssociatedIdentifiers __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.AdvertisingId);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for getAdvertisingId; IntPtr.Zero means it has not been looked up yet.
        /// </summary>
        static IntPtr id_getAdvertisingId;
        public virtual unsafe string AdvertisingId {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='AssociatedIdentifiers']/method[@name='getAdvertisingId' and count(parameter)=0]"
            [Register ("getAdvertisingId", "()Ljava/lang/String;", "GetGetAdvertisingIdHandler")]
            get {
                if (id_getAdvertisingId == IntPtr.Zero)
                    id_getAdvertisingId = JNIEnv.GetMethodID (class_ref, "getAdvertisingId", "()Ljava/lang/String;");
                // A managed subclass that overrides AdvertisingId and calls base.AdvertisingId
                // arrives here with GetType() differing from ThresholdType; a virtual call would
                // dispatch straight back into the override and recurse, so Java's own
                // getAdvertisingId is called nonvirtually instead. In both branches GetString with
                // TransferLocalRef converts the returned Java string and releases its local
                // reference.
                if (GetType () == ThresholdType)
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAdvertisingId), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getAdvertisingId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Delegate for Java-to-managed calls of getIds, created lazily like the others.
        /// </summary>
        static Delegate cb_getIds;
#pragma warning disable 0169
        static Delegate GetGetIdsHandler ()
        {
            if (cb_getIds == null)
                cb_getIds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIds);
            return cb_getIds;
        }

        /// <summary>
        /// Converts the managed dictionary from the override into a Java map local reference that
        /// is returned to the Java caller.
        /// </summary>
        static IntPtr n_GetIds (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.Analytics.AssociatedIdentifiers __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaDictionary<string, string>.ToLocalJniHandle (__this.Ids);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for getIds, signature taking nothing and returning java.util.Map.
        /// </summary>
        static IntPtr id_getIds;
        public virtual unsafe IDictionary<string, string> Ids {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='AssociatedIdentifiers']/method[@name='getIds' and count(parameter)=0]"
            [Register ("getIds", "()Ljava/util/Map;", "GetGetIdsHandler")]
            get {
                if (id_getIds == IntPtr.Zero)
                    id_getIds = JNIEnv.GetMethodID (class_ref, "getIds", "()Ljava/util/Map;");
                // FromJniHandle wraps the returned Java Map as an IDictionary and takes over the
                // local reference through TransferLocalRef.
                if (GetType () == ThresholdType)
                    return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getIds), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getIds), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_isLimitAdTrackingEnabled;
#pragma warning disable 0169
        static Delegate GetIsLimitAdTrackingEnabledHandler ()
        {
            if (cb_isLimitAdTrackingEnabled == null)
                cb_isLimitAdTrackingEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, Boolean>) n_IsLimitAdTrackingEnabled);
            return cb_isLimitAdTrackingEnabled;
        }

        /// <summary>
        /// A JNI boolean is passed through as a plain value, so, unlike the string and map
        /// callbacks, there is no handle to convert or release.
        /// </summary>
        static bool n_IsLimitAdTrackingEnabled (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.Analytics.AssociatedIdentifiers __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsLimitAdTrackingEnabled;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for isLimitAdTrackingEnabled, with "()Z" meaning no arguments and a
        /// boolean result.
        /// </summary>
        static IntPtr id_isLimitAdTrackingEnabled;
        public virtual unsafe bool IsLimitAdTrackingEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='AssociatedIdentifiers']/method[@name='isLimitAdTrackingEnabled' and count(parameter)=0]"
            [Register ("isLimitAdTrackingEnabled", "()Z", "GetIsLimitAdTrackingEnabledHandler")]
            get {
                if (id_isLimitAdTrackingEnabled == IntPtr.Zero)
                    id_isLimitAdTrackingEnabled = JNIEnv.GetMethodID (class_ref, "isLimitAdTrackingEnabled", "()Z");
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod  (Handle, id_isLimitAdTrackingEnabled);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_isLimitAdTrackingEnabled);
            }
        }

        /// <summary>
        /// Cached ID of the static fromJson method.
        /// </summary>
        static IntPtr id_fromJson_Ljava_lang_String_;
        /// <summary>
        /// The empty connector means no handler exists, so Java calls to this static method are
        /// never routed to managed code.
        /// </summary>
        [Register ("fromJson", "(Ljava/lang/String;)Lcom/elnonix/analytics/AssociatedIdentifiers;", "")]
        public static unsafe global::ElnoNix.Analytics.AssociatedIdentifiers FromJson (string p0)
        {
            if (id_fromJson_Ljava_lang_String_ == IntPtr.Zero)
                id_fromJson_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromJson", "(Ljava/lang/String;)Lcom/elnonix/analytics/AssociatedIdentifiers;");
            // Creates a Java string local reference for the argument; the finally block deletes it
            // whether the call returns or throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // A one-slot argument array on the stack, which is valid only for the length of
                // this call.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // A static call has no override dispatch, so no ThresholdType check is needed.
                // GetObject takes ownership of the returned local reference and yields a managed
                // wrapper for the parsed object.
                var __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromJson_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Delegate for Java-to-managed calls of toJsonValue.
        /// </summary>
        static Delegate cb_toJsonValue;
#pragma warning disable 0169
        static Delegate GetToJsonValueHandler ()
        {
            if (cb_toJsonValue == null)
                cb_toJsonValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToJsonValue);
            return cb_toJsonValue;
        }

        static IntPtr n_ToJsonValue (IntPtr jnienv, IntPtr native__this)
        {
            global::ElnoNix.Analytics.AssociatedIdentifiers __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle hands the managed JsonValue result back to Java as a new local
            // reference.
            return JNIEnv.ToLocalJniHandle (__this.ToJsonValue ());
        }
#pragma warning restore 0169

        static IntPtr id_toJsonValue;
        [Register ("toJsonValue", "()Lcom/elnonix/json/JsonValue;", "GetToJsonValueHandler")]
        public virtual unsafe global::ElnoNix.Json.JsonValue ToJsonValue ()
        {
            // Looks up the toJsonValue method ID on the first call; it then uses the same
            // virtual-versus-nonvirtual choice as the properties and wraps the returned JsonValue
            // with TransferLocalRef.
            if (id_toJsonValue == IntPtr.Zero)
                id_toJsonValue = JNIEnv.GetMethodID (class_ref, "toJsonValue", "()Lcom/elnonix/json/JsonValue;");
            if (GetType () == ThresholdType)
                return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonValue> (JNIEnv.CallObjectMethod  (Handle, id_toJsonValue), JniHandleOwnership.TransferLocalRef);
            else
                return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonValue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_toJsonValue), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Abstract binding of the nested Java Editor class; Java references returned as an Editor
        /// are wrapped through the concrete EditorInvoker below.
        /// </summary>
        [Register ("com/elnonix/analytics/AssociatedIdentifiers$Editor", DoNotGenerateAcw = true)]
        public abstract class Editor : Java.Lang.Object
        {
            /// <summary>
            /// A separate class-handle cache for the Editor's own Java class; new hides the outer
            /// class's fields of the same name.
            /// </summary>
            internal static new IntPtr java_class_handle;
            internal static new IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/elnonix/analytics/AssociatedIdentifiers$Editor", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            /// <summary>
            /// Editor's own threshold type; EditorInvoker overrides it so that invoker instances
            /// count as the exact bound type.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get { return typeof (AssociatedIdentifiers.Editor); }
            }

            protected Editor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            static Delegate cb_addIdentifier_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetAddIdentifier_Ljava_lang_String_Ljava_lang_String_Handler ()
            {
                if (cb_addIdentifier_Ljava_lang_String_Ljava_lang_String_ == null)
                    cb_addIdentifier_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddIdentifier_Ljava_lang_String_Ljava_lang_String_);
                return cb_addIdentifier_Ljava_lang_String_Ljava_lang_String_;
            }

            /// <summary>
            /// Java keeps ownership of both incoming string references, so they are read with
            /// DoNotTransfer; the returned Editor becomes a new local reference for Java.
            /// </summary>
            static IntPtr n_AddIdentifier_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                global::ElnoNix.Analytics.AssociatedIdentifiers.Editor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.AddIdentifier (p0, p1));
            }
#pragma warning restore 0169

            /// <summary>
            /// Cached ID of addIdentifier, which takes two strings and returns an Editor.
            /// </summary>
            static IntPtr id_addIdentifier_Ljava_lang_String_Ljava_lang_String_;
            [Register ("addIdentifier", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;", "GetAddIdentifier_Ljava_lang_String_Ljava_lang_String_Handler")]
            public virtual unsafe global::ElnoNix.Analytics.AssociatedIdentifiers.Editor AddIdentifier (string p0, string p1)
            {
                if (id_addIdentifier_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                    id_addIdentifier_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addIdentifier", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;");
                // Two local references are created here, one per argument. For example,
                // AddIdentifier("k", "v") makes two Java strings, and both are deleted in the
                // finally block even if the Java call throws.
                IntPtr native_p0 = JNIEnv.NewString (p0);
                IntPtr native_p1 = JNIEnv.NewString (p1);
                try {
                    // Argument slots 0 and 1 must follow the order of the parameters in the JNI
                    // signature.
                    JValue* __args = stackalloc JValue [2];
                    __args [0] = new JValue (native_p0);
                    __args [1] = new JValue (native_p1);
                    global::ElnoNix.Analytics.AssociatedIdentifiers.Editor __ret;
                    // Same dispatch rule as the outer class: virtual for exact instances,
                    // nonvirtual against the Java Editor class for managed subclasses, so that a
                    // base call from an override does not recurse.
                    if (GetType () == ThresholdType)
                        __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (JNIEnv.CallObjectMethod  (Handle, id_addIdentifier_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                    else
                        __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_addIdentifier_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    // Deletes the argument references only after the Java call has finished with
                    // them; the returned Editor reference already belongs to __ret.
                    JNIEnv.DeleteLocalRef (native_p0);
                    JNIEnv.DeleteLocalRef (native_p1);
                }
            }

            static Delegate cb_apply;
#pragma warning disable 0169
            static Delegate GetApplyHandler ()
            {
                if (cb_apply == null)
                    cb_apply = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Apply);
                return cb_apply;
            }

            /// <summary>
            /// apply returns void, so the callback only resolves the managed peer and runs its
            /// Apply with nothing to convert back.
            /// </summary>
            static void n_Apply (IntPtr jnienv, IntPtr native__this)
            {
                global::ElnoNix.Analytics.AssociatedIdentifiers.Editor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.Apply ();
            }
#pragma warning restore 0169

            /// <summary>
            /// Cached ID of apply, with "()V" meaning no arguments and no result.
            /// </summary>
            static IntPtr id_apply;
            [Register ("apply", "()V", "GetApplyHandler")]
            public virtual unsafe void Apply ()
            {
                if (id_apply == IntPtr.Zero)
                    id_apply = JNIEnv.GetMethodID (class_ref, "apply", "()V");
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_apply);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_apply);
            }

            static Delegate cb_clear;
#pragma warning disable 0169
            static Delegate GetClearHandler ()
            {
                if (cb_clear == null)
                    cb_clear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Clear);
                return cb_clear;
            }

            /// <summary>
            /// Returns the Editor produced by the managed Clear override to Java as a local
            /// reference.
            /// </summary>
            static IntPtr n_Clear (IntPtr jnienv, IntPtr native__this)
            {
                global::ElnoNix.Analytics.AssociatedIdentifiers.Editor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.Clear ());
            }
#pragma warning restore 0169

            /// <summary>
            /// Cached ID of clear, which takes nothing and returns an Editor.
            /// </summary>
            static IntPtr id_clear;
            [Register ("clear", "()Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;", "GetClearHandler")]
            public virtual unsafe global::ElnoNix.Analytics.AssociatedIdentifiers.Editor Clear ()
            {
                if (id_clear == IntPtr.Zero)
                    id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;");
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (JNIEnv.CallObjectMethod  (Handle, id_clear), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_clear), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Delegate for Java-to-managed calls of removeAdvertisingId.
            /// </summary>
            static Delegate cb_removeAdvertisingId;
#pragma warning disable 0169
            static Delegate GetRemoveAdvertisingIdHandler ()
            {
                if (cb_removeAdvertisingId == null)
                    cb_removeAdvertisingId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_RemoveAdvertisingId);
                return cb_removeAdvertisingId;
            }

            static IntPtr n_RemoveAdvertisingId (IntPtr jnienv, IntPtr native__this)
            {
                global::ElnoNix.Analytics.AssociatedIdentifiers.Editor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.RemoveAdvertisingId ());
            }
#pragma warning restore 0169

            /// <summary>
            /// Cached ID of removeAdvertisingId, which takes nothing and returns an Editor.
            /// </summary>
            static IntPtr id_removeAdvertisingId;
            [Register ("removeAdvertisingId", "()Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;", "GetRemoveAdvertisingIdHandler")]
            public virtual unsafe global::ElnoNix.Analytics.AssociatedIdentifiers.Editor RemoveAdvertisingId ()
            {
                if (id_removeAdvertisingId == IntPtr.Zero)
                    id_removeAdvertisingId = JNIEnv.GetMethodID (class_ref, "removeAdvertisingId", "()Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;");
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (JNIEnv.CallObjectMethod  (Handle, id_removeAdvertisingId), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_removeAdvertisingId), JniHandleOwnership.TransferLocalRef);
            }

            static Delegate cb_removeIdentifier_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetRemoveIdentifier_Ljava_lang_String_Handler ()
            {
                if (cb_removeIdentifier_Ljava_lang_String_ == null)
                    cb_removeIdentifier_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RemoveIdentifier_Ljava_lang_String_);
                return cb_removeIdentifier_Ljava_lang_String_;
            }

            /// <summary>
            /// The single string argument is borrowed from Java with DoNotTransfer before it is
            /// passed to the managed override.
            /// </summary>
            static IntPtr n_RemoveIdentifier_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::ElnoNix.Analytics.AssociatedIdentifiers.Editor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.RemoveIdentifier (p0));
            }
#pragma warning restore 0169

            static IntPtr id_removeIdentifier_Ljava_lang_String_;
            [Register ("removeIdentifier", "(Ljava/lang/String;)Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;", "GetRemoveIdentifier_Ljava_lang_String_Handler")]
            public virtual unsafe global::ElnoNix.Analytics.AssociatedIdentifiers.Editor RemoveIdentifier (string p0)
            {
                if (id_removeIdentifier_Ljava_lang_String_ == IntPtr.Zero)
                    id_removeIdentifier_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeIdentifier", "(Ljava/lang/String;)Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;");
                // One local reference for the identifier argument, released in the finally block.
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_p0);
                    global::ElnoNix.Analytics.AssociatedIdentifiers.Editor __ret;
                    if (GetType () == ThresholdType)
                        __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (JNIEnv.CallObjectMethod  (Handle, id_removeIdentifier_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                    else
                        __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_removeIdentifier_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Delegate for setAdvertisingId, whose callback takes a string handle and a plain
            /// boolean.
            /// </summary>
            static Delegate cb_setAdvertisingId_Ljava_lang_String_Z;
#pragma warning disable 0169
            static Delegate GetSetAdvertisingId_Ljava_lang_String_ZHandler ()
            {
                if (cb_setAdvertisingId_Ljava_lang_String_Z == null)
                    cb_setAdvertisingId_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, Boolean, IntPtr>) n_SetAdvertisingId_Ljava_lang_String_Z);
                return cb_setAdvertisingId_Ljava_lang_String_Z;
            }

            /// <summary>
            /// p1 arrives as a plain bool; only the string needs converting from a JNI handle.
            /// </summary>
            static IntPtr n_SetAdvertisingId_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
            {
                global::ElnoNix.Analytics.AssociatedIdentifiers.Editor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetAdvertisingId (p0, p1));
            }
#pragma warning restore 0169

            static IntPtr id_setAdvertisingId_Ljava_lang_String_Z;
            [Register ("setAdvertisingId", "(Ljava/lang/String;Z)Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;", "GetSetAdvertisingId_Ljava_lang_String_ZHandler")]
            public virtual unsafe global::ElnoNix.Analytics.AssociatedIdentifiers.Editor SetAdvertisingId (string p0, bool p1)
            {
                if (id_setAdvertisingId_Ljava_lang_String_Z == IntPtr.Zero)
                    id_setAdvertisingId_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "setAdvertisingId", "(Ljava/lang/String;Z)Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;");
                // Only the string argument needs a local reference; the bool goes straight into
                // its JValue slot, so a single DeleteLocalRef is enough.
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JValue* __args = stackalloc JValue [2];
                    __args [0] = new JValue (native_p0);
                    __args [1] = new JValue (p1);
                    global::ElnoNix.Analytics.AssociatedIdentifiers.Editor __ret;
                    if (GetType () == ThresholdType)
                        __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (JNIEnv.CallObjectMethod  (Handle, id_setAdvertisingId_Ljava_lang_String_Z, __args), JniHandleOwnership.TransferLocalRef);
                    else
                        __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_setAdvertisingId_Ljava_lang_String_Z, __args), JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }
        }

        /// <summary>
        /// Registered under the same Java class name as Editor, so references of that Java type can
        /// be wrapped in this concrete class.
        /// </summary>
        [Register ("com/elnonix/analytics/AssociatedIdentifiers$Editor", DoNotGenerateAcw = true)]
        internal class EditorInvoker : Editor {
            /// <summary>
            /// Used when wrapping a Java Editor reference, which the abstract Editor cannot be
            /// constructed to do.
            /// </summary>
            public EditorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

            /// <summary>
            /// With ThresholdType set to EditorInvoker, GetType() equals ThresholdType for invoker
            /// instances, so every Editor method makes a virtual call that reaches whichever Java
            /// class implements the Editor.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get { return typeof (EditorInvoker); }
            }
        }

        /// <summary>
        /// Mirrors the Java constant MAX_CHARACTER_COUNT, which the Register attribute names; the
        /// value is fixed at 255 in managed code.
        /// </summary>
        [Register ("MAX_CHARACTER_COUNT")]
        public const int MaxCharacterCount = 255;

        /// <summary>
        /// Mirrors the Java constant MAX_IDS, with the value 100.
        /// </summary>
        [Register ("MAX_IDS")]
        public const int MaxIds = 100;
    }
}
