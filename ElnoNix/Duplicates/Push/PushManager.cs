/*
 * Wraps the Java class com/elnonix/push/PushManager so managed code can read and change its push
 * settings and call its registration, tag-editing and action-group methods. Each managed member
 * resolves its Java method ID once into a static field. It then either calls the Java method
 * virtually or, when the instance is a managed subclass, calls PushManager's own Java code
 * non-virtually. In the other direction, each Get…Handler builds a cached delegate over an n_
 * method, so Java calls land on the managed virtual member and subclass overrides work from both
 * sides. Strings and sets become JNI local references released in finally blocks, and returned
 * references go to wrappers that take them over.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Util;
using ElnoNix.Push.Notifications;

namespace ElnoNix.Push
{
    /// <summary>
    /// The Register name is the Java class that class_ref looks up below. DoNotGenerateAcw tells
    /// the Android build not to emit a Java callable wrapper for PushManager itself, because the
    /// Java class already exists.
    /// </summary>
    [Register("com/elnonix/push/PushManager", DoNotGenerateAcw = true)]
    public class PushManager : AirshipComponent
    {
        /// <summary>
        /// Holds the JNI class reference that FindClass stores on its first lookup, and stays
        /// IntPtr.Zero until class_ref is first read. The new modifier hides the same-named field
        /// of the base class, so this type keeps its own class reference.
        /// </summary>
        internal new static IntPtr java_class_handle;
        /// <summary>
        /// Every method ID in this class is resolved against this class. Passing java_class_handle
        /// by ref lets FindClass look the name up once and return the stored reference on later
        /// reads.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/elnonix/push/PushManager", ref java_class_handle); }
        }

        /// <summary>
        /// Works together with ThresholdType to choose how every member below calls Java. When a
        /// managed subclass is the runtime type, calls are made non-virtually against this class.
        /// They then reach PushManager's Java code instead of being routed back into a managed
        /// override.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// Each member compares this with GetType(). Only an instance whose exact runtime type is
        /// PushManager takes the plain virtual-call path; any subclass takes the non-virtual path.
        /// </summary>
        protected override Type ThresholdType
        {
            get { return typeof (PushManager); }
        }

        /// <summary>
        /// Used to wrap a Java object that already exists. transfer tells the base whether the
        /// wrapper takes over the passed reference or leaves it with the caller.
        /// </summary>
        protected PushManager(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Cached ID of the four-argument Java constructor. It is resolved the first time an exact
        /// PushManager is built and reused after that; subclass construction never touches it.
        /// </summary>
        static IntPtr id_ctor_Landroid_content_Context_Lcom_elnonix_PreferenceDataStore_Lcom_elnonix_AirshipConfigOptions_Lcom_elnonix_push_PushProvider_;

        /// <summary>
        /// Creates a new Java PushManager from a context, preference store, config options and push
        /// provider. The base is given a zero handle, so the Java object is created in this body
        /// and not by the base class.
        /// </summary>
        [Register(".ctor",
            "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/AirshipConfigOptions;Lcom/elnonix/push/PushProvider;)V",
            "")]
        public unsafe PushManager(Android.Content.Context p0, PreferenceDataStore p1, AirshipConfigOptions p2,
            IPushProvider p3) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means the Java side created this object and is now
            // activating its managed peer. Creating a second Java instance would leave two objects
            // for one wrapper, so the constructor stops here.
            if (Handle != IntPtr.Zero)
                return;

            // The four slots follow the parameter order of the JNI signature. Each JValue carries
            // the argument's existing handle, so no local references are made here and nothing has
            // to be freed.
            JValue* __args = stackalloc JValue[4];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            __args[2] = new JValue(p2);
            __args[3] = new JValue(p3);
            // A managed subclass has its own Java peer class, so creation is keyed by the runtime
            // type instead of by the cached PushManager constructor ID.
            if (GetType() != typeof (PushManager))
            {
                // StartCreateInstance allocates the Java object for the subclass's Java type, and
                // SetHandle takes over the returned local reference. The Java constructor runs in
                // FinishCreateInstance only after the handle is stored, so calls made back into
                // managed code during construction find this instance.
                SetHandle(
                    JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/AirshipConfigOptions;Lcom/elnonix/push/PushProvider;)V", __args),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle,
                    "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/AirshipConfigOptions;Lcom/elnonix/push/PushProvider;)V",
                    __args);
                // Returning here keeps the exact-type path below from creating a second Java
                // object.
                return;
            }

            // A zero value means the constructor ID has not been resolved yet. After the first
            // exact-type construction the lookup is skipped.
            if (id_ctor_Landroid_content_Context_Lcom_elnonix_PreferenceDataStore_Lcom_elnonix_AirshipConfigOptions_Lcom_elnonix_push_PushProvider_ == IntPtr.Zero)
                id_ctor_Landroid_content_Context_Lcom_elnonix_PreferenceDataStore_Lcom_elnonix_AirshipConfigOptions_Lcom_elnonix_push_PushProvider_ = JNIEnv.GetMethodID(class_ref, "<init>",
                    "(Landroid/content/Context;Lcom/elnonix/PreferenceDataStore;Lcom/elnonix/AirshipConfigOptions;Lcom/elnonix/push/PushProvider;)V");
            // Same two-step creation as the subclass path, but it targets PushManager's own class
            // with the cached constructor ID.
            SetHandle(
                JNIEnv.StartCreateInstance(class_ref,
                    id_ctor_Landroid_content_Context_Lcom_elnonix_PreferenceDataStore_Lcom_elnonix_AirshipConfigOptions_Lcom_elnonix_push_PushProvider_, __args),
                JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref,
                id_ctor_Landroid_content_Context_Lcom_elnonix_PreferenceDataStore_Lcom_elnonix_AirshipConfigOptions_Lcom_elnonix_push_PushProvider_, __args);
        }

        /// <summary>
        /// Delegate cache for getAlias calls that come from Java. It stays null until the handler
        /// below first runs, and is then reused for every later call.
        /// </summary>
        static Delegate cb_getAlias;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on the Alias getter names this method as its third argument. The
        /// runtime looks it up by that name when a Java peer of a managed subclass needs a native
        /// entry for getAlias.
        /// </summary>
        static Delegate GetGetAliasHandler()
        {
            if (cb_getAlias == null)
                cb_getAlias = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetAlias);
            return cb_getAlias;
        }

        /// <summary>
        /// Entry point from Java. It wraps native__this without taking ownership and reads the
        /// managed Alias, so any override runs. It returns a new Java string local reference, which
        /// becomes the Java method's return value.
        /// </summary>
        static IntPtr n_GetAlias(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.NewString(Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer).Alias);
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate cache for setAlias calls arriving from Java, filled on first use by the handler
        /// below.
        /// </summary>
        static Delegate cb_setAlias_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on the Alias setter, which is how the runtime finds it.
        /// Nothing in this class calls it directly.
        /// </summary>
        static Delegate GetSetAlias_Ljava_lang_String_Handler()
        {
            if (cb_setAlias_Ljava_lang_String_ == null)
                cb_setAlias_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetAlias_Ljava_lang_String_);
            return cb_setAlias_Ljava_lang_String_;
        }

        /// <summary>
        /// native__this and native_p0 both belong to the calling Java frame, so every conversion in
        /// this method uses DoNotTransfer and leaves those references alone.
        /// </summary>
        static void n_SetAlias_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            PushManager __this = Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer);
            // Copies the Java string argument into a managed string before the property setter
            // runs.
            string value = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            // Assigning through the property dispatches to the most-derived managed override of
            // Alias, not to PushManager's setter directly.
            __this.Alias = value;
        }
#pragma warning restore 0169

        /// <summary>
        /// ID of the Java getAlias method. It is filled on the first read of Alias and is zero
        /// until then.
        /// </summary>
        static IntPtr id_getAlias;
        /// <summary>
        /// ID of the Java setAlias method, filled on the first assignment to Alias.
        /// </summary>
        static IntPtr id_setAlias_Ljava_lang_String_;

        /// <summary>
        /// Reads and writes the alias stored by the Java object. Both accessors follow the dispatch
        /// pattern that every member of this class shares.
        /// </summary>
        public virtual unsafe string Alias
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getAlias' and count(parameter)=0]"
            [Register("getAlias", "()Ljava/lang/String;", "GetGetAliasHandler")]
            get
            {
                // The ID is resolved against class_ref even for subclasses, but only the
                // exact-type branch below actually uses the cached value.
                if (id_getAlias == IntPtr.Zero)
                    id_getAlias = JNIEnv.GetMethodID(class_ref, "getAlias", "()Ljava/lang/String;");
                // For an exact PushManager this is an ordinary virtual Java call. With
                // TransferLocalRef, GetString copies the characters and then releases the returned
                // local reference.
                if (GetType() == ThresholdType)
                    return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getAlias), JniHandleOwnership.TransferLocalRef);
                // For a subclass, the method ID is looked up on ThresholdClass on every call and
                // invoked non-virtually. A managed override that calls base.Alias therefore
                // reaches the Java getter instead of recursing into itself through Java dispatch.
                return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getAlias", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setAlias' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register("setAlias", "(Ljava/lang/String;)V", "GetSetAlias_Ljava_lang_String_Handler")]
            set
            {
                // A zero ID means this is the first assignment; later assignments reuse the stored
                // ID.
                if (id_setAlias_Ljava_lang_String_ == IntPtr.Zero)
                    id_setAlias_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "setAlias", "(Ljava/lang/String;)V");
                // NewString returns a local reference owned by this setter. It has to be released
                // whatever the Java call does.
                IntPtr native_value = JNIEnv.NewString(value);
                // The try block covers every use of native_value, so the finally below runs even
                // if the Java call throws.
                try
                {
                    // One argument slot, holding the string reference created above.
                    JValue* __args = stackalloc JValue[1];
                    __args[0] = new JValue(native_value);
                    // Uses the same exact-type test as the getter, so subclasses reach
                    // PushManager's Java setter non-virtually.
                    if (GetType() == ThresholdType)
                        JNIEnv.CallVoidMethod( Handle, id_setAlias_Ljava_lang_String_, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setAlias", "(Ljava/lang/String;)V"), __args);
                }
                finally
                {
                    // Deleting the reference here keeps repeated assignments from filling the JNI
                    // local reference table in a long-running native frame.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Delegate cache for getChannelId calls from Java on a subclass peer.
        /// </summary>
        static Delegate cb_getChannelId;
#pragma warning disable 0169
        /// <summary>
        /// The ChannelId getter's Register attribute names this method as its handler lookup.
        /// </summary>
        static Delegate GetGetChannelIdHandler()
        {
            if (cb_getChannelId == null)
                cb_getChannelId = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetChannelId);
            return cb_getChannelId;
        }

        /// <summary>
        /// Reads the managed ChannelId, so an override is honoured, and hands Java a newly created
        /// string local reference.
        /// </summary>
        static IntPtr n_GetChannelId(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.NewString(Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer).ChannelId);
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first read of ChannelId.
        /// </summary>
        static IntPtr id_getChannelId;

        /// <summary>
        /// Read-only. No setter is registered, so neither managed nor Java code can set the channel
        /// ID through this wrapper.
        /// </summary>
        public virtual string ChannelId
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getChannelId' and count(parameter)=0]"
            [Register("getChannelId", "()Ljava/lang/String;", "GetGetChannelIdHandler")]
            get
            {
                // Resolved once against class_ref and afterwards taken from the static field.
                if (id_getChannelId == IntPtr.Zero)
                    id_getChannelId = JNIEnv.GetMethodID(class_ref, "getChannelId", "()Ljava/lang/String;");
                // This uses the same string path as Alias: the returned reference is released
                // after its characters are copied.
                if (GetType() == ThresholdType)
                    return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getChannelId), JniHandleOwnership.TransferLocalRef);
                return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getChannelId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Delegate cache for Java reads of the channel tag registration flag.
        /// </summary>
        static Delegate cb_getChannelTagRegistrationEnabled;
#pragma warning disable 0169
        /// <summary>
        /// Builds the Func delegate on first request; the Register attribute on the getter names
        /// this method.
        /// </summary>
        static Delegate GetGetChannelTagRegistrationEnabledHandler()
        {
            if (cb_getChannelTagRegistrationEnabled == null)
                cb_getChannelTagRegistrationEnabled =
                    JNINativeWrapper.CreateDelegate(
                        (Func<IntPtr, IntPtr, bool>) n_GetChannelTagRegistrationEnabled);
            return cb_getChannelTagRegistrationEnabled;
        }

        /// <summary>
        /// Booleans cross JNI by value, so no handle or string conversion is needed for the result.
        /// </summary>
        static bool n_GetChannelTagRegistrationEnabled(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                ChannelTagRegistrationEnabled;
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate cache for the flag's Java setter path.
        /// </summary>
        static Delegate cb_setChannelTagRegistrationEnabled_Z;
#pragma warning disable 0169
        static Delegate GetSetChannelTagRegistrationEnabled_ZHandler()
        {
            if (cb_setChannelTagRegistrationEnabled_Z == null)
                cb_setChannelTagRegistrationEnabled_Z =
                    JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)
                        n_SetChannelTagRegistrationEnabled_Z);
            return cb_setChannelTagRegistrationEnabled_Z;
        }

        /// <summary>
        /// p0 arrives already converted to a managed bool and is passed straight to the property.
        /// </summary>
        static void n_SetChannelTagRegistrationEnabled_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                ChannelTagRegistrationEnabled = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Getter and setter IDs for the flag, each resolved on its accessor's first use.
        /// </summary>
        static IntPtr id_getChannelTagRegistrationEnabled;
        static IntPtr id_setChannelTagRegistrationEnabled_Z;

        /// <summary>
        /// Toggles a Java boolean setting. Neither accessor creates references, so the setter needs
        /// no try/finally, unlike the string setters.
        /// </summary>
        public virtual unsafe bool ChannelTagRegistrationEnabled
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getChannelTagRegistrationEnabled' and count(parameter)=0]"
            [Register("getChannelTagRegistrationEnabled", "()Z", "GetGetChannelTagRegistrationEnabledHandler")]
            get
            {
                // Cached after the first read.
                if (id_getChannelTagRegistrationEnabled == IntPtr.Zero)
                    id_getChannelTagRegistrationEnabled = JNIEnv.GetMethodID(class_ref, "getChannelTagRegistrationEnabled", "()Z");
                // Exact PushManager: a virtual boolean call on the Java object.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_getChannelTagRegistrationEnabled);
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getChannelTagRegistrationEnabled", "()Z"));
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setChannelTagRegistrationEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register("setChannelTagRegistrationEnabled", "(Z)V", "GetSetChannelTagRegistrationEnabled_ZHandler")]
            set
            {
                // Cached after the first assignment.
                if (id_setChannelTagRegistrationEnabled_Z == IntPtr.Zero)
                    id_setChannelTagRegistrationEnabled_Z = JNIEnv.GetMethodID(class_ref, "setChannelTagRegistrationEnabled", "(Z)V");
                // A single slot holds the bool by value; nothing is allocated that would need
                // releasing.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(value);
                // Subclass instances use the non-virtual call so a base call from an override does
                // not loop back into managed code.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod( Handle, id_setChannelTagRegistrationEnabled_Z, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setChannelTagRegistrationEnabled", "(Z)V"), __args);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to isInQuietTime.
        /// </summary>
        static Delegate cb_isInQuietTime;
#pragma warning disable 0169
        static Delegate GetIsInQuietTimeHandler()
        {
            if (cb_isInQuietTime == null)
                cb_isInQuietTime = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_IsInQuietTime);
            return cb_isInQuietTime;
        }

        /// <summary>
        /// Forwards to the managed IsInQuietTime, so a subclass can change the answer that Java
        /// code sees.
        /// </summary>
        static bool n_IsInQuietTime(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                IsInQuietTime;
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first read of IsInQuietTime.
        /// </summary>
        static IntPtr id_isInQuietTime;

        /// <summary>
        /// Read-only flag. Unlike QuietTimeEnabled it has no setter here, and its value comes
        /// entirely from the Java getter.
        /// </summary>
        public virtual bool IsInQuietTime
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isInQuietTime' and count(parameter)=0]"
            [Register("isInQuietTime", "()Z", "GetIsInQuietTimeHandler")]
            get
            {
                // Looked up once against class_ref.
                if (id_isInQuietTime == IntPtr.Zero)
                    id_isInQuietTime = JNIEnv.GetMethodID(class_ref, "isInQuietTime", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_isInQuietTime);
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isInQuietTime", "()Z"));
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to isOptIn.
        /// </summary>
        static Delegate cb_isOptIn;
#pragma warning disable 0169
        static Delegate GetIsOptInHandler()
        {
            if (cb_isOptIn == null)
                cb_isOptIn = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_IsOptIn);
            return cb_isOptIn;
        }

        /// <summary>
        /// Returns the managed IsOptIn value, so an override is honoured on the Java side as well.
        /// </summary>
        static bool n_IsOptIn(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                IsOptIn;
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first read of IsOptIn.
        /// </summary>
        static IntPtr id_isOptIn;

        /// <summary>
        /// Read-only boolean backed by the Java isOptIn method.
        /// </summary>
        public virtual bool IsOptIn
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isOptIn' and count(parameter)=0]"
            [Register("isOptIn", "()Z", "GetIsOptInHandler")]
            get
            {
                // Cached after the first lookup.
                if (id_isOptIn == IntPtr.Zero)
                    id_isOptIn = JNIEnv.GetMethodID(class_ref, "isOptIn", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_isOptIn);
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isOptIn", "()Z"));
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to isPushAvailable.
        /// </summary>
        static Delegate cb_isPushAvailable;
#pragma warning disable 0169
        static Delegate GetIsPushAvailableHandler()
        {
            if (cb_isPushAvailable == null)
                cb_isPushAvailable = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_IsPushAvailable);
            return cb_isPushAvailable;
        }

        /// <summary>
        /// Forwards to the managed property so that overrides apply.
        /// </summary>
        static bool n_IsPushAvailable(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                IsPushAvailable;
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first read of IsPushAvailable.
        /// </summary>
        static IntPtr id_isPushAvailable;

        /// <summary>
        /// Read-only boolean backed by the Java isPushAvailable method.
        /// </summary>
        public virtual bool IsPushAvailable
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isPushAvailable' and count(parameter)=0]"
            [Register("isPushAvailable", "()Z", "GetIsPushAvailableHandler")]
            get
            {
                // Cached after the first lookup.
                if (id_isPushAvailable == IntPtr.Zero)
                    id_isPushAvailable = JNIEnv.GetMethodID(class_ref, "isPushAvailable", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_isPushAvailable);
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isPushAvailable", "()Z"));
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to getLastReceivedMetadata.
        /// </summary>
        static Delegate cb_getLastReceivedMetadata;
#pragma warning disable 0169
        static Delegate GetGetLastReceivedMetadataHandler()
        {
            if (cb_getLastReceivedMetadata == null)
                cb_getLastReceivedMetadata =
                    JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetLastReceivedMetadata);
            return cb_getLastReceivedMetadata;
        }

        /// <summary>
        /// Converts the managed string result into a new Java string local reference, which is
        /// returned to the Java caller.
        /// </summary>
        static IntPtr n_GetLastReceivedMetadata(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.NewString(Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)
                .LastReceivedMetadata);
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first read of LastReceivedMetadata.
        /// </summary>
        static IntPtr id_getLastReceivedMetadata;

        /// <summary>
        /// Read-only string copied out of the Java object on each read; nothing is cached on the
        /// managed side.
        /// </summary>
        public virtual string LastReceivedMetadata
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getLastReceivedMetadata' and count(parameter)=0]"
            [Register("getLastReceivedMetadata", "()Ljava/lang/String;", "GetGetLastReceivedMetadataHandler")]
            get
            {
                // Cached after the first lookup.
                if (id_getLastReceivedMetadata == IntPtr.Zero)
                    id_getLastReceivedMetadata = JNIEnv.GetMethodID(class_ref, "getLastReceivedMetadata", "()Ljava/lang/String;");
                // The returned local reference is released by GetString once it has been copied.
                if (GetType() == ThresholdType)
                    return JNIEnv.GetString(JNIEnv.CallObjectMethod( Handle, id_getLastReceivedMetadata), JniHandleOwnership.TransferLocalRef);
                return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getLastReceivedMetadata", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to getNotificationFactory.
        /// </summary>
        static Delegate cb_getNotificationFactory;
#pragma warning disable 0169
        static Delegate GetGetNotificationFactoryHandler()
        {
            if (cb_getNotificationFactory == null)
                cb_getNotificationFactory =
                    JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetNotificationFactory);
            return cb_getNotificationFactory;
        }

        /// <summary>
        /// ToLocalJniHandle gives Java a new local reference to the factory's Java object, which
        /// serves as the return value.
        /// </summary>
        static IntPtr n_GetNotificationFactory(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer).NotificationFactory);
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate cache for Java calls to setNotificationFactory.
        /// </summary>
        static Delegate cb_setNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_;
#pragma warning disable 0169
        static Delegate GetSetNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_Handler()
        {
            if (cb_setNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_ == null)
                cb_setNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_ =
                    JNINativeWrapper.CreateDelegate(
                        (Action<IntPtr, IntPtr, IntPtr>)
                            n_SetNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_);
            return cb_setNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_;
        }

        /// <summary>
        /// Wraps both the instance and the factory argument with DoNotTransfer, since the Java
        /// caller keeps ownership of those references.
        /// </summary>
        static void n_SetNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_(
            IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            PushManager __this = Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer);
            // Finds or creates a managed NotificationFactory wrapper for the Java object passed
            // in.
            NotificationFactory value =
                Java.Lang.Object.GetObject<NotificationFactory>(native_p0, JniHandleOwnership.DoNotTransfer);
            // The assignment runs the most-derived managed setter.
            __this.NotificationFactory = value;
        }
#pragma warning restore 0169

        /// <summary>
        /// Getter ID for the notification factory, filled on the first read.
        /// </summary>
        static IntPtr id_getNotificationFactory;
        /// <summary>
        /// Setter ID for the notification factory, filled on the first assignment.
        /// </summary>
        static IntPtr id_setNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_;

        /// <summary>
        /// Gets or replaces the object the Java side uses as its notification factory.
        /// </summary>
        public virtual unsafe NotificationFactory NotificationFactory
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getNotificationFactory' and count(parameter)=0]"
            [Register("getNotificationFactory", "()Lcom/elnonix/push/notifications/NotificationFactory;",
                "GetGetNotificationFactoryHandler")]
            get
            {
                // Resolved once against class_ref.
                if (id_getNotificationFactory == IntPtr.Zero)
                    id_getNotificationFactory = JNIEnv.GetMethodID(class_ref, "getNotificationFactory",
                        "()Lcom/elnonix/push/notifications/NotificationFactory;");
                // With TransferLocalRef, the wrapper returned by GetObject takes over the local
                // reference from the Java call.
                if (GetType() == ThresholdType)
                    return
                        Java.Lang.Object.GetObject<NotificationFactory>(
                            JNIEnv.CallObjectMethod(Handle, id_getNotificationFactory), JniHandleOwnership.TransferLocalRef);
                // The subclass path does the same ownership handover after a non-virtual call.
                return
                    Java.Lang.Object.GetObject<NotificationFactory>(
                        JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass,
                            JNIEnv.GetMethodID(ThresholdClass, "getNotificationFactory",
                                "()Lcom/elnonix/push/notifications/NotificationFactory;")),
                        JniHandleOwnership.TransferLocalRef);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setNotificationFactory' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.notifications.NotificationFactory']]"
            [Register("setNotificationFactory", "(Lcom/elnonix/push/notifications/NotificationFactory;)V",
                "GetSetNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_Handler")]
            set
            {
                // Cached after the first assignment.
                if (id_setNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_ == IntPtr.Zero)
                    id_setNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_ =
                        JNIEnv.GetMethodID(class_ref, "setNotificationFactory",
                            "(Lcom/elnonix/push/notifications/NotificationFactory;)V");
                JValue* __args = stackalloc JValue[1];
                // The JValue carries the factory's existing handle. No new reference is made, so
                // there is no finally block here.
                __args[0] = new JValue(value);
                // Exact-type check, matching the getter.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod( Handle, id_setNotificationFactory_Lcom_elnonix_push_notifications_NotificationFactory_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setNotificationFactory", "(Lcom/elnonix/push/notifications/NotificationFactory;)V"), __args);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to isPushEnabled. The managed property is named
        /// PushEnabled, not IsPushEnabled.
        /// </summary>
        static Delegate cb_isPushEnabled;
#pragma warning disable 0169
        static Delegate GetIsPushEnabledHandler()
        {
            if (cb_isPushEnabled == null)
                cb_isPushEnabled = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_IsPushEnabled);
            return cb_isPushEnabled;
        }

        /// <summary>
        /// Reads the managed PushEnabled, so a subclass override decides what Java sees.
        /// </summary>
        static bool n_IsPushEnabled(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                PushEnabled;
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate cache for Java calls to setPushEnabled.
        /// </summary>
        static Delegate cb_setPushEnabled_Z;
#pragma warning disable 0169
        static Delegate GetSetPushEnabled_ZHandler()
        {
            if (cb_setPushEnabled_Z == null)
                cb_setPushEnabled_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>) n_SetPushEnabled_Z);
            return cb_setPushEnabled_Z;
        }

        /// <summary>
        /// Assigns the incoming bool through the managed property, which runs any override.
        /// </summary>
        static void n_SetPushEnabled_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                PushEnabled = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Getter ID for the push-enabled flag, resolved on the first read.
        /// </summary>
        static IntPtr id_isPushEnabled;
        /// <summary>
        /// Setter ID for the push-enabled flag, resolved on the first assignment.
        /// </summary>
        static IntPtr id_setPushEnabled_Z;

        /// <summary>
        /// Maps onto the Java pair isPushEnabled and setPushEnabled.
        /// </summary>
        public virtual unsafe bool PushEnabled
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isPushEnabled' and count(parameter)=0]"
            [Register("isPushEnabled", "()Z", "GetIsPushEnabledHandler")]
            get
            {
                // Cached after the first read.
                if (id_isPushEnabled == IntPtr.Zero)
                    id_isPushEnabled = JNIEnv.GetMethodID(class_ref, "isPushEnabled", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_isPushEnabled);
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isPushEnabled", "()Z"));
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setPushEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register("setPushEnabled", "(Z)V", "GetSetPushEnabled_ZHandler")]
            set
            {
                // Cached after the first assignment.
                if (id_setPushEnabled_Z == IntPtr.Zero)
                    id_setPushEnabled_Z = JNIEnv.GetMethodID(class_ref, "setPushEnabled", "(Z)V");
                // The bool is passed by value in one slot.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(value);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod( Handle, id_setPushEnabled_Z, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setPushEnabled", "(Z)V"), __args);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to getPushTokenRegistrationEnabled.
        /// </summary>
        static Delegate cb_getPushTokenRegistrationEnabled;
#pragma warning disable 0169
        static Delegate GetGetPushTokenRegistrationEnabledHandler()
        {
            if (cb_getPushTokenRegistrationEnabled == null)
                cb_getPushTokenRegistrationEnabled =
                    JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_GetPushTokenRegistrationEnabled);
            return cb_getPushTokenRegistrationEnabled;
        }

        /// <summary>
        /// Forwards to the managed property, so an override applies.
        /// </summary>
        static bool n_GetPushTokenRegistrationEnabled(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                PushTokenRegistrationEnabled;
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate cache for the Java setter path of this flag.
        /// </summary>
        static Delegate cb_setPushTokenRegistrationEnabled_Z;
#pragma warning disable 0169
        static Delegate GetSetPushTokenRegistrationEnabled_ZHandler()
        {
            if (cb_setPushTokenRegistrationEnabled_Z == null)
                cb_setPushTokenRegistrationEnabled_Z =
                    JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)
                        n_SetPushTokenRegistrationEnabled_Z);
            return cb_setPushTokenRegistrationEnabled_Z;
        }

        /// <summary>
        /// Passes the incoming bool to the managed setter.
        /// </summary>
        static void n_SetPushTokenRegistrationEnabled_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                PushTokenRegistrationEnabled = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Getter and setter IDs for token registration, each resolved on its accessor's first use.
        /// </summary>
        static IntPtr id_getPushTokenRegistrationEnabled;
        static IntPtr id_setPushTokenRegistrationEnabled_Z;

        /// <summary>
        /// Boolean setting backed by the Java get and set pair for push token registration.
        /// </summary>
        public virtual unsafe bool PushTokenRegistrationEnabled
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getPushTokenRegistrationEnabled' and count(parameter)=0]"
            [Register("getPushTokenRegistrationEnabled", "()Z", "GetGetPushTokenRegistrationEnabledHandler")]
            get
            {
                // Cached after the first read.
                if (id_getPushTokenRegistrationEnabled == IntPtr.Zero)
                    id_getPushTokenRegistrationEnabled = JNIEnv.GetMethodID(class_ref, "getPushTokenRegistrationEnabled", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_getPushTokenRegistrationEnabled);
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getPushTokenRegistrationEnabled", "()Z"));
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setPushTokenRegistrationEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register("setPushTokenRegistrationEnabled", "(Z)V", "GetSetPushTokenRegistrationEnabled_ZHandler")]
            set
            {
                // Cached after the first assignment.
                if (id_setPushTokenRegistrationEnabled_Z == IntPtr.Zero)
                    id_setPushTokenRegistrationEnabled_Z = JNIEnv.GetMethodID(class_ref, "setPushTokenRegistrationEnabled", "(Z)V");
                // One by-value bool slot; nothing needs releasing.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(value);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod( Handle, id_setPushTokenRegistrationEnabled_Z, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setPushTokenRegistrationEnabled", "(Z)V"), __args);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to isQuietTimeEnabled.
        /// </summary>
        static Delegate cb_isQuietTimeEnabled;
#pragma warning disable 0169
        static Delegate GetIsQuietTimeEnabledHandler()
        {
            if (cb_isQuietTimeEnabled == null)
                cb_isQuietTimeEnabled =
                    JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_IsQuietTimeEnabled);
            return cb_isQuietTimeEnabled;
        }

        /// <summary>
        /// Reads the managed QuietTimeEnabled so overrides apply.
        /// </summary>
        static bool n_IsQuietTimeEnabled(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                QuietTimeEnabled;
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate cache for Java calls to setQuietTimeEnabled.
        /// </summary>
        static Delegate cb_setQuietTimeEnabled_Z;
#pragma warning disable 0169
        static Delegate GetSetQuietTimeEnabled_ZHandler()
        {
            if (cb_setQuietTimeEnabled_Z == null)
                cb_setQuietTimeEnabled_Z =
                    JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>) n_SetQuietTimeEnabled_Z);
            return cb_setQuietTimeEnabled_Z;
        }

        /// <summary>
        /// Assigns through the managed property.
        /// </summary>
        static void n_SetQuietTimeEnabled_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                QuietTimeEnabled = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Getter and setter IDs for the quiet-time switch.
        /// </summary>
        static IntPtr id_isQuietTimeEnabled;
        static IntPtr id_setQuietTimeEnabled_Z;

        /// <summary>
        /// Switches quiet time on or off. The interval itself is set through SetQuietTimeInterval,
        /// and the current state is read through IsInQuietTime.
        /// </summary>
        public virtual unsafe bool QuietTimeEnabled
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isQuietTimeEnabled' and count(parameter)=0]"
            [Register("isQuietTimeEnabled", "()Z", "GetIsQuietTimeEnabledHandler")]
            get
            {
                // Cached after the first read.
                if (id_isQuietTimeEnabled == IntPtr.Zero)
                    id_isQuietTimeEnabled = JNIEnv.GetMethodID(class_ref, "isQuietTimeEnabled", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_isQuietTimeEnabled);
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isQuietTimeEnabled", "()Z"));
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setQuietTimeEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register("setQuietTimeEnabled", "(Z)V", "GetSetQuietTimeEnabled_ZHandler")]
            set
            {
                // Cached after the first assignment.
                if (id_setQuietTimeEnabled_Z == IntPtr.Zero)
                    id_setQuietTimeEnabled_Z = JNIEnv.GetMethodID(class_ref, "setQuietTimeEnabled", "(Z)V");
                // One by-value bool slot.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(value);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod( Handle, id_setQuietTimeEnabled_Z, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setQuietTimeEnabled", "(Z)V"), __args);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to getRegistrationToken.
        /// </summary>
        static Delegate cb_getRegistrationToken;
#pragma warning disable 0169
        static Delegate GetGetRegistrationTokenHandler()
        {
            if (cb_getRegistrationToken == null)
                cb_getRegistrationToken =
                    JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetRegistrationToken);
            return cb_getRegistrationToken;
        }

        /// <summary>
        /// Returns the managed token as a new Java string local reference.
        /// </summary>
        static IntPtr n_GetRegistrationToken(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.NewString(Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer).RegistrationToken);
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first read of RegistrationToken.
        /// </summary>
        static IntPtr id_getRegistrationToken;

        /// <summary>
        /// Read-only string copied from the Java getter on each read.
        /// </summary>
        public virtual string RegistrationToken
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getRegistrationToken' and count(parameter)=0]"
            [Register("getRegistrationToken", "()Ljava/lang/String;", "GetGetRegistrationTokenHandler")]
            get
            {
                // Cached after the first lookup.
                if (id_getRegistrationToken == IntPtr.Zero)
                    id_getRegistrationToken = JNIEnv.GetMethodID(class_ref, "getRegistrationToken", "()Ljava/lang/String;");
                if (GetType() == ThresholdType)
                    return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getRegistrationToken), JniHandleOwnership.TransferLocalRef);
                return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getRegistrationToken", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to isSoundEnabled.
        /// </summary>
        static Delegate cb_isSoundEnabled;
#pragma warning disable 0169
        static Delegate GetIsSoundEnabledHandler()
        {
            if (cb_isSoundEnabled == null)
                cb_isSoundEnabled = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_IsSoundEnabled);
            return cb_isSoundEnabled;
        }

        /// <summary>
        /// Forwards to the managed SoundEnabled property.
        /// </summary>
        static bool n_IsSoundEnabled(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                SoundEnabled;
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate cache for Java calls to setSoundEnabled.
        /// </summary>
        static Delegate cb_setSoundEnabled_Z;
#pragma warning disable 0169
        static Delegate GetSetSoundEnabled_ZHandler()
        {
            if (cb_setSoundEnabled_Z == null)
                cb_setSoundEnabled_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>) n_SetSoundEnabled_Z);
            return cb_setSoundEnabled_Z;
        }

        /// <summary>
        /// Assigns through the managed property so overrides run.
        /// </summary>
        static void n_SetSoundEnabled_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                SoundEnabled = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Getter and setter IDs for the sound flag.
        /// </summary>
        static IntPtr id_isSoundEnabled;
        static IntPtr id_setSoundEnabled_Z;

        /// <summary>
        /// Maps onto the Java pair isSoundEnabled and setSoundEnabled.
        /// </summary>
        public virtual unsafe bool SoundEnabled
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isSoundEnabled' and count(parameter)=0]"
            [Register("isSoundEnabled", "()Z", "GetIsSoundEnabledHandler")]
            get
            {
                // Cached after the first read.
                if (id_isSoundEnabled == IntPtr.Zero)
                    id_isSoundEnabled = JNIEnv.GetMethodID(class_ref, "isSoundEnabled", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_isSoundEnabled);
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isSoundEnabled", "()Z"));
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setSoundEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register("setSoundEnabled", "(Z)V", "GetSetSoundEnabled_ZHandler")]
            set
            {
                // Cached after the first assignment.
                if (id_setSoundEnabled_Z == IntPtr.Zero)
                    id_setSoundEnabled_Z = JNIEnv.GetMethodID(class_ref, "setSoundEnabled", "(Z)V");
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(value);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod( Handle, id_setSoundEnabled_Z, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setSoundEnabled", "(Z)V"), __args);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to getTags.
        /// </summary>
        static Delegate cb_getTags;
#pragma warning disable 0169
        static Delegate GetGetTagsHandler()
        {
            if (cb_getTags == null)
                cb_getTags = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetTags);
            return cb_getTags;
        }

        /// <summary>
        /// JavaSet converts the managed Tags collection into a Java Set local reference, which is
        /// returned to the Java caller.
        /// </summary>
        static IntPtr n_GetTags(IntPtr jnienv, IntPtr native__this)
        {
            return JavaSet<string>.ToLocalJniHandle(Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer).Tags);
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate cache for Java calls to setTags.
        /// </summary>
        static Delegate cb_setTags_Ljava_util_Set_;
#pragma warning disable 0169
        static Delegate GetSetTags_Ljava_util_Set_Handler()
        {
            if (cb_setTags_Ljava_util_Set_ == null)
                cb_setTags_Ljava_util_Set_ =
                    JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetTags_Ljava_util_Set_);
            return cb_setTags_Ljava_util_Set_;
        }

        /// <summary>
        /// Both incoming references stay owned by the Java caller, hence DoNotTransfer.
        /// </summary>
        static void n_SetTags_Ljava_util_Set_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            PushManager __this = Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer);
            // Presents the Java Set argument as an ICollection of strings for the managed setter.
            ICollection<string> value = JavaSet<string>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Tags = value;
        }
#pragma warning restore 0169

        /// <summary>
        /// ID of the Java getTags method, filled on the first read.
        /// </summary>
        static IntPtr id_getTags;
        /// <summary>
        /// ID of the Java setTags method, filled on the first assignment.
        /// </summary>
        static IntPtr id_setTags_Ljava_util_Set_;

        /// <summary>
        /// Reads or replaces the whole tag set held by the Java object. The Java side takes and
        /// returns a java.util.Set, presented here as ICollection&lt;string&gt;.
        /// </summary>
        public virtual unsafe ICollection<string> Tags
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getTags' and count(parameter)=0]"
            [Register("getTags", "()Ljava/util/Set;", "GetGetTagsHandler")]
            get
            {
                // Cached after the first read.
                if (id_getTags == IntPtr.Zero)
                    id_getTags = JNIEnv.GetMethodID(class_ref, "getTags", "()Ljava/util/Set;");
                // The returned Set reference is handed to the JavaSet wrapper, which takes
                // ownership of it.
                if (GetType() == ThresholdType)
                    return JavaSet<string>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getTags), JniHandleOwnership.TransferLocalRef);
                return JavaSet<string>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getTags", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setTags' and count(parameter)=1 and parameter[1][@type='java.util.Set']]"
            [Register("setTags", "(Ljava/util/Set;)V", "GetSetTags_Ljava_util_Set_Handler")]
            set
            {
                // Cached after the first assignment.
                if (id_setTags_Ljava_util_Set_ == IntPtr.Zero)
                    id_setTags_Ljava_util_Set_ = JNIEnv.GetMethodID(class_ref, "setTags", "(Ljava/util/Set;)V");
                // Builds a Java Set local reference from value. This setter owns that reference
                // only for the duration of the call.
                IntPtr native_value = JavaSet<string>.ToLocalJniHandle(value);
                try
                {
                    // One slot, holding the converted set.
                    JValue* __args = stackalloc JValue[1];
                    __args[0] = new JValue(native_value);
                    if (GetType() == ThresholdType)
                        JNIEnv.CallVoidMethod( Handle, id_setTags_Ljava_util_Set_, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setTags", "(Ljava/util/Set;)V"), __args);
                }
                finally
                {
                    // Releasing the Set reference in finally frees it even when setTags throws on
                    // the Java side.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to getUserNotificationsEnabled.
        /// </summary>
        static Delegate cb_getUserNotificationsEnabled;
#pragma warning disable 0169
        static Delegate GetGetUserNotificationsEnabledHandler()
        {
            if (cb_getUserNotificationsEnabled == null)
                cb_getUserNotificationsEnabled =
                    JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_GetUserNotificationsEnabled);
            return cb_getUserNotificationsEnabled;
        }

        /// <summary>
        /// Forwards to the managed property.
        /// </summary>
        static bool n_GetUserNotificationsEnabled(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                UserNotificationsEnabled;
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate cache for Java calls to setUserNotificationsEnabled.
        /// </summary>
        static Delegate cb_setUserNotificationsEnabled_Z;
#pragma warning disable 0169
        static Delegate GetSetUserNotificationsEnabled_ZHandler()
        {
            if (cb_setUserNotificationsEnabled_Z == null)
                cb_setUserNotificationsEnabled_Z =
                    JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>) n_SetUserNotificationsEnabled_Z);
            return cb_setUserNotificationsEnabled_Z;
        }

        /// <summary>
        /// Assigns the incoming bool through the managed setter.
        /// </summary>
        static void n_SetUserNotificationsEnabled_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                UserNotificationsEnabled = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Getter and setter IDs for the user-notifications flag.
        /// </summary>
        static IntPtr id_getUserNotificationsEnabled;
        static IntPtr id_setUserNotificationsEnabled_Z;

        /// <summary>
        /// Boolean setting backed by the Java get and set pair for user notifications.
        /// </summary>
        public virtual unsafe bool UserNotificationsEnabled
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getUserNotificationsEnabled' and count(parameter)=0]"
            [Register("getUserNotificationsEnabled", "()Z", "GetGetUserNotificationsEnabledHandler")]
            get
            {
                // Cached after the first read.
                if (id_getUserNotificationsEnabled == IntPtr.Zero)
                    id_getUserNotificationsEnabled = JNIEnv.GetMethodID(class_ref, "getUserNotificationsEnabled", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_getUserNotificationsEnabled);
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getUserNotificationsEnabled", "()Z"));
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setUserNotificationsEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register("setUserNotificationsEnabled", "(Z)V", "GetSetUserNotificationsEnabled_ZHandler")]
            set
            {
                // Cached after the first assignment.
                if (id_setUserNotificationsEnabled_Z == IntPtr.Zero)
                    id_setUserNotificationsEnabled_Z = JNIEnv.GetMethodID(class_ref, "setUserNotificationsEnabled", "(Z)V");
                // One by-value bool slot.
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(value);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod( Handle, id_setUserNotificationsEnabled_Z, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setUserNotificationsEnabled", "(Z)V"), __args);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to isVibrateEnabled.
        /// </summary>
        static Delegate cb_isVibrateEnabled;
#pragma warning disable 0169
        static Delegate GetIsVibrateEnabledHandler()
        {
            if (cb_isVibrateEnabled == null)
                cb_isVibrateEnabled = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_IsVibrateEnabled);
            return cb_isVibrateEnabled;
        }

        /// <summary>
        /// Forwards to the managed VibrateEnabled property.
        /// </summary>
        static bool n_IsVibrateEnabled(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                VibrateEnabled;
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate cache for Java calls to setVibrateEnabled.
        /// </summary>
        static Delegate cb_setVibrateEnabled_Z;
#pragma warning disable 0169
        static Delegate GetSetVibrateEnabled_ZHandler()
        {
            if (cb_setVibrateEnabled_Z == null)
                cb_setVibrateEnabled_Z =
                    JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>) n_SetVibrateEnabled_Z);
            return cb_setVibrateEnabled_Z;
        }

        /// <summary>
        /// Assigns through the managed property so overrides run.
        /// </summary>
        static void n_SetVibrateEnabled_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                VibrateEnabled = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Getter and setter IDs for the vibrate flag.
        /// </summary>
        static IntPtr id_isVibrateEnabled;
        static IntPtr id_setVibrateEnabled_Z;

        /// <summary>
        /// Maps onto the Java pair isVibrateEnabled and setVibrateEnabled.
        /// </summary>
        public virtual unsafe bool VibrateEnabled
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='isVibrateEnabled' and count(parameter)=0]"
            [Register("isVibrateEnabled", "()Z", "GetIsVibrateEnabledHandler")]
            get
            {
                // Cached after the first read.
                if (id_isVibrateEnabled == IntPtr.Zero)
                    id_isVibrateEnabled = JNIEnv.GetMethodID(class_ref, "isVibrateEnabled", "()Z");
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_isVibrateEnabled);
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isVibrateEnabled", "()Z"));
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setVibrateEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register("setVibrateEnabled", "(Z)V", "GetSetVibrateEnabled_ZHandler")]
            set
            {
                // Cached after the first assignment.
                if (id_setVibrateEnabled_Z == IntPtr.Zero)
                    id_setVibrateEnabled_Z = JNIEnv.GetMethodID(class_ref, "setVibrateEnabled", "(Z)V");
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(value);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod( Handle, id_setVibrateEnabled_Z, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setVibrateEnabled", "(Z)V"), __args);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to addNotificationActionButtonGroup.
        /// </summary>
        static Delegate cb_addNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on AddNotificationActionButtonGroup names this method, and the
        /// runtime uses that name to find it.
        /// </summary>
        static Delegate GetAddNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler()
        {
            if (cb_addNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ == null)
                cb_addNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ =
                    JNINativeWrapper.CreateDelegate(
                        (Action<IntPtr, IntPtr, IntPtr, IntPtr>)
                            n_AddNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_);
            return cb_addNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
        }

        /// <summary>
        /// Converts the id string and the group wrapper from the Java arguments, then calls the
        /// managed virtual method so overrides run.
        /// </summary>
        static void n_AddNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_(
            IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            PushManager __this = Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer);
            string id = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            // Finds or creates a managed wrapper for the group without taking over Java's
            // reference.
            NotificationActionButtonGroup group =
                Java.Lang.Object.GetObject<NotificationActionButtonGroup>(native_p1,
                    JniHandleOwnership.DoNotTransfer);
            __this.AddNotificationActionButtonGroup(id, group);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for adding a button group, resolved on the first call.
        /// </summary>
        static IntPtr id_addNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='addNotificationActionButtonGroup' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.elnonix.push.notifications.NotificationActionButtonGroup']]"
        [Register("addNotificationActionButtonGroup",
            "(Ljava/lang/String;Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V",
            "GetAddNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler")]
        public virtual unsafe void AddNotificationActionButtonGroup(string p0, NotificationActionButtonGroup p1)
        {
            // Hands the id string p0 and group p1 to the Java method. The ID is looked up once
            // against class_ref.
            if (id_addNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ == IntPtr.Zero)
                id_addNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ =
                    JNIEnv.GetMethodID(class_ref, "addNotificationActionButtonGroup",
                        "(Ljava/lang/String;Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V");
            // Only the string needs a new local reference; the group already has its own handle.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JValue* __args = stackalloc JValue[2];
                __args[0] = new JValue(native_p0);
                // The group's existing handle goes straight into the second slot.
                __args[1] = new JValue(p1);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod( Handle, id_addNotificationActionButtonGroup_Ljava_lang_String_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "addNotificationActionButtonGroup", "(Ljava/lang/String;Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V"), __args);
            }
            finally
            {
                // Frees the id string reference; the group reference was never created here, so it
                // is left alone.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to editTagGroups.
        /// </summary>
        static Delegate cb_editTagGroups;
#pragma warning disable 0169
        static Delegate GetEditTagGroupsHandler()
        {
            if (cb_editTagGroups == null)
                cb_editTagGroups = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_EditTagGroups);
            return cb_editTagGroups;
        }

        /// <summary>
        /// Returns a new local reference to whatever editor the managed EditTagGroups produces.
        /// </summary>
        static IntPtr n_EditTagGroups(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer).EditTagGroups());
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first call to EditTagGroups.
        /// </summary>
        static IntPtr id_editTagGroups;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='editTagGroups' and count(parameter)=0]"
        [Register("editTagGroups", "()Lcom/elnonix/push/TagGroupsEditor;", "GetEditTagGroupsHandler")]
        public virtual TagGroupsEditor EditTagGroups()
        {
            // Every call asks the Java object for an editor and wraps the result, so the method ID
            // is the only thing cached.
            if (id_editTagGroups == IntPtr.Zero)
                id_editTagGroups = JNIEnv.GetMethodID(class_ref, "editTagGroups", "()Lcom/elnonix/push/TagGroupsEditor;");
            // The returned wrapper takes over the local reference from either call path.
            if (GetType() == ThresholdType)
                return
                    Java.Lang.Object.GetObject<TagGroupsEditor>(JNIEnv.CallObjectMethod(Handle, id_editTagGroups), JniHandleOwnership.TransferLocalRef);
            else
                return
                    Java.Lang.Object.GetObject<TagGroupsEditor>(
                        JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "editTagGroups", "()Lcom/elnonix/push/TagGroupsEditor;")),
                        JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate cache for Java calls to editTags.
        /// </summary>
        static Delegate cb_editTags;
#pragma warning disable 0169
        static Delegate GetEditTagsHandler()
        {
            if (cb_editTags == null)
                cb_editTags = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_EditTags);
            return cb_editTags;
        }

        /// <summary>
        /// Returns a new local reference to the managed EditTags result.
        /// </summary>
        static IntPtr n_EditTags(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer).EditTags());
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first call to EditTags.
        /// </summary>
        static IntPtr id_editTags;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='editTags' and count(parameter)=0]"
        [Register("editTags", "()Lcom/elnonix/push/TagEditor;", "GetEditTagsHandler")]
        public virtual TagEditor EditTags()
        {
            // Same pattern as EditTagGroups, but it returns a TagEditor from the Java editTags
            // method.
            if (id_editTags == IntPtr.Zero)
                id_editTags = JNIEnv.GetMethodID(class_ref, "editTags", "()Lcom/elnonix/push/TagEditor;");
            if (GetType() == ThresholdType)
                return Java.Lang.Object.GetObject<TagEditor>(JNIEnv.CallObjectMethod(Handle, id_editTags), JniHandleOwnership.TransferLocalRef);
            return
                Java.Lang.Object.GetObject<TagEditor>(
                    JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass,
                        JNIEnv.GetMethodID(ThresholdClass, "editTags", "()Lcom/elnonix/push/TagEditor;")),
                    JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate cache for Java calls to enableChannelCreation.
        /// </summary>
        static Delegate cb_enableChannelCreation;
#pragma warning disable 0169
        static Delegate GetEnableChannelCreationHandler()
        {
            if (cb_enableChannelCreation == null)
                cb_enableChannelCreation =
                    JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_EnableChannelCreation);
            return cb_enableChannelCreation;
        }

        /// <summary>
        /// Forwards the Java call to the managed virtual method.
        /// </summary>
        static void n_EnableChannelCreation(IntPtr jnienv, IntPtr native__this)
        {
            Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                EnableChannelCreation();
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first call.
        /// </summary>
        static IntPtr id_enableChannelCreation;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='enableChannelCreation' and count(parameter)=0]"
        [Register("enableChannelCreation", "()V", "GetEnableChannelCreationHandler")]
        public virtual void EnableChannelCreation()
        {
            // There are no arguments or result, so this is a bare void call with the usual
            // exact-type dispatch choice.
            if (id_enableChannelCreation == IntPtr.Zero)
                id_enableChannelCreation = JNIEnv.GetMethodID(class_ref, "enableChannelCreation", "()V");
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_enableChannelCreation);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "enableChannelCreation", "()V"));
        }

        /// <summary>
        /// Delegate cache for Java calls to getNotificationActionGroup.
        /// </summary>
        static Delegate cb_getNotificationActionGroup_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetGetNotificationActionGroup_Ljava_lang_String_Handler()
        {
            if (cb_getNotificationActionGroup_Ljava_lang_String_ == null)
                cb_getNotificationActionGroup_Ljava_lang_String_ =
                    JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)
                        n_GetNotificationActionGroup_Ljava_lang_String_);
            return cb_getNotificationActionGroup_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the id argument, calls the managed lookup, and returns a new local reference to
        /// the resulting group.
        /// </summary>
        static IntPtr n_GetNotificationActionGroup_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this,
            IntPtr native_p0)
        {
            PushManager __this = Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer);
            string id = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.GetNotificationActionGroup(id));
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first lookup.
        /// </summary>
        static IntPtr id_getNotificationActionGroup_Ljava_lang_String_;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getNotificationActionGroup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("getNotificationActionGroup",
            "(Ljava/lang/String;)Lcom/elnonix/push/notifications/NotificationActionButtonGroup;",
            "GetGetNotificationActionGroup_Ljava_lang_String_Handler")]
        public virtual unsafe NotificationActionButtonGroup GetNotificationActionGroup(string p0)
        {
            // Looks up the action button group stored on the Java side under id p0.
            if (id_getNotificationActionGroup_Ljava_lang_String_ == IntPtr.Zero)
                id_getNotificationActionGroup_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "getNotificationActionGroup",
                    "(Ljava/lang/String;)Lcom/elnonix/push/notifications/NotificationActionButtonGroup;");
            // A local string reference owned by this call and freed in the finally block.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);
                // The result is held in a local so the string reference can still be deleted after
                // the returned object has been wrapped.
                NotificationActionButtonGroup __ret;
                if (GetType() == ThresholdType)
                    __ret =
                        Java.Lang.Object.GetObject<NotificationActionButtonGroup>(
                            JNIEnv.CallObjectMethod(Handle, id_getNotificationActionGroup_Ljava_lang_String_, __args),
                            JniHandleOwnership.TransferLocalRef);
                else
                    __ret =
                        Java.Lang.Object.GetObject<NotificationActionButtonGroup>(
                            JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass,
                                JNIEnv.GetMethodID(ThresholdClass, "getNotificationActionGroup",
                                    "(Ljava/lang/String;)Lcom/elnonix/push/notifications/NotificationActionButtonGroup;"), __args),
                            JniHandleOwnership.TransferLocalRef);
                // Returning from inside try still runs the finally block before the caller
                // receives the group.
                return __ret;
            }
            finally
            {
                // Releases the id string reference on both the success path and the exception
                // path.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to getQuietTimeInterval.
        /// </summary>
        static Delegate cb_getQuietTimeInterval;
#pragma warning disable 0169
        static Delegate GetGetQuietTimeIntervalHandler()
        {
            if (cb_getQuietTimeInterval == null)
                cb_getQuietTimeInterval =
                    JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetQuietTimeInterval);
            return cb_getQuietTimeInterval;
        }

        /// <summary>
        /// NewArray turns the managed Date[] into a Java Date array local reference for the Java
        /// caller.
        /// </summary>
        static IntPtr n_GetQuietTimeInterval(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.NewArray(Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer).GetQuietTimeInterval());
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first call.
        /// </summary>
        static IntPtr id_getQuietTimeInterval;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='getQuietTimeInterval' and count(parameter)=0]"
        [Register("getQuietTimeInterval", "()[Ljava/util/Date;", "GetGetQuietTimeIntervalHandler")]
        public virtual Date[] GetQuietTimeInterval()
        {
            // Returns the quiet-time bounds as whatever array the Java method gives back.
            if (id_getQuietTimeInterval == IntPtr.Zero)
                id_getQuietTimeInterval = JNIEnv.GetMethodID(class_ref, "getQuietTimeInterval", "()[Ljava/util/Date;");
            // GetArray builds a managed Date[] from the returned Java array and, with
            // TransferLocalRef, releases the array reference.
            if (GetType() == ThresholdType)
                return
                    (Date[])JNIEnv.GetArray(JNIEnv.CallObjectMethod(Handle, id_getQuietTimeInterval), JniHandleOwnership.TransferLocalRef, typeof (Date));
            else
                return
                    (Date[])
                        JNIEnv.GetArray(
                            JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass,
                                JNIEnv.GetMethodID(ThresholdClass, "getQuietTimeInterval", "()[Ljava/util/Date;")),
                            JniHandleOwnership.TransferLocalRef, typeof (Date));
        }

        /// <summary>
        /// Delegate cache for Java calls to removeNotificationActionButtonGroup.
        /// </summary>
        static Delegate cb_removeNotificationActionButtonGroup_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetRemoveNotificationActionButtonGroup_Ljava_lang_String_Handler()
        {
            if (cb_removeNotificationActionButtonGroup_Ljava_lang_String_ == null)
                cb_removeNotificationActionButtonGroup_Ljava_lang_String_ =
                    JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)
                        n_RemoveNotificationActionButtonGroup_Ljava_lang_String_);
            return cb_removeNotificationActionButtonGroup_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the id argument and calls the managed virtual method.
        /// </summary>
        static void n_RemoveNotificationActionButtonGroup_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this,
            IntPtr native_p0)
        {
            PushManager __this = Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer);
            string id = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveNotificationActionButtonGroup(id);
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first removal.
        /// </summary>
        static IntPtr id_removeNotificationActionButtonGroup_Ljava_lang_String_;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='removeNotificationActionButtonGroup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("removeNotificationActionButtonGroup", "(Ljava/lang/String;)V",
            "GetRemoveNotificationActionButtonGroup_Ljava_lang_String_Handler")]
        public virtual unsafe void RemoveNotificationActionButtonGroup(string p0)
        {
            // Removes the action button group registered under id p0 on the Java side.
            if (id_removeNotificationActionButtonGroup_Ljava_lang_String_ == IntPtr.Zero)
                id_removeNotificationActionButtonGroup_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "removeNotificationActionButtonGroup",
                    "(Ljava/lang/String;)V");
            // A local string reference owned by this call.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod( Handle, id_removeNotificationActionButtonGroup_Ljava_lang_String_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "removeNotificationActionButtonGroup", "(Ljava/lang/String;)V"), __args);
            }
            finally
            {
                // Freed whether or not the Java call throws.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to setAliasAndTags.
        /// </summary>
        static Delegate cb_setAliasAndTags_Ljava_lang_String_Ljava_util_Set_;
#pragma warning disable 0169
        static Delegate GetSetAliasAndTags_Ljava_lang_String_Ljava_util_Set_Handler()
        {
            if (cb_setAliasAndTags_Ljava_lang_String_Ljava_util_Set_ == null)
                cb_setAliasAndTags_Ljava_lang_String_Ljava_util_Set_ =
                    JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)
                        n_SetAliasAndTags_Ljava_lang_String_Ljava_util_Set_);
            return cb_setAliasAndTags_Ljava_lang_String_Ljava_util_Set_;
        }

        /// <summary>
        /// Converts both the alias string and the tag set from the Java arguments, then calls the
        /// managed virtual method.
        /// </summary>
        static void n_SetAliasAndTags_Ljava_lang_String_Ljava_util_Set_(IntPtr jnienv, IntPtr native__this,
            IntPtr native_p0, IntPtr native_p1)
        {
            PushManager __this = Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer);
            string alias = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            ICollection<string> tags = JavaSet<string>.FromJniHandle(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.SetAliasAndTags(alias, tags);
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first call.
        /// </summary>
        static IntPtr id_setAliasAndTags_Ljava_lang_String_Ljava_util_Set_;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setAliasAndTags' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Set']]"
        [System.Obsolete("deprecated"), Register("setAliasAndTags", "(Ljava/lang/String;Ljava/util/Set;)V",
            "GetSetAliasAndTags_Ljava_lang_String_Ljava_util_Set_Handler")]
        public virtual unsafe void SetAliasAndTags(string p0, ICollection<string> p1)
        {
            // Marked obsolete. It sets the alias and the tag set in a single Java call instead of
            // through the Alias and Tags properties.
            if (id_setAliasAndTags_Ljava_lang_String_Ljava_util_Set_ == IntPtr.Zero)
                id_setAliasAndTags_Ljava_lang_String_Ljava_util_Set_ = JNIEnv.GetMethodID(class_ref, "setAliasAndTags", "(Ljava/lang/String;Ljava/util/Set;)V");
            // Creates both local references before the try block.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JavaSet<string>.ToLocalJniHandle(p1);
            try
            {
                JValue* __args = stackalloc JValue[2];
                __args[0] = new JValue(native_p0);
                // The slots follow the Java signature: the string first, then the Set.
                __args[1] = new JValue(native_p1);
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod( Handle, id_setAliasAndTags_Ljava_lang_String_Ljava_util_Set_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setAliasAndTags", "(Ljava/lang/String;Ljava/util/Set;)V"), __args);
            }
            finally
            {
                // The string reference is released first.
                JNIEnv.DeleteLocalRef(native_p0);
                // The Set reference is released next; both come from this method and are not kept.
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        /// <summary>
        /// Delegate cache for Java calls to setQuietTimeInterval.
        /// </summary>
        static Delegate cb_setQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_;
#pragma warning disable 0169
        static Delegate GetSetQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_Handler()
        {
            if (cb_setQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_ == null)
                cb_setQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_ =
                    JNINativeWrapper.CreateDelegate(
                        (Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_);
            return cb_setQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_;
        }

        /// <summary>
        /// Wraps both Date arguments without taking over Java's references.
        /// </summary>
        static void n_SetQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_(IntPtr jnienv, IntPtr native__this,
            IntPtr native_p0, IntPtr native_p1)
        {
            PushManager __this = Java.Lang.Object.GetObject<PushManager>(jnienv, native__this,
                JniHandleOwnership.DoNotTransfer);
            // p0 is treated as the start of the interval and p1 as its end.
            Date startTime = Java.Lang.Object.GetObject<Date>(native_p0, JniHandleOwnership.DoNotTransfer);
            Date endTime = Java.Lang.Object.GetObject<Date>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.SetQuietTimeInterval(startTime, endTime);
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first call.
        /// </summary>
        static IntPtr id_setQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='setQuietTimeInterval' and count(parameter)=2 and parameter[1][@type='java.util.Date'] and parameter[2][@type='java.util.Date']]"
        [Register("setQuietTimeInterval", "(Ljava/util/Date;Ljava/util/Date;)V",
            "GetSetQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_Handler")]
        public virtual unsafe void SetQuietTimeInterval(Date p0, Date p1)
        {
            // Sets the quiet-time window from two java.util.Date objects.
            if (id_setQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_ == IntPtr.Zero)
                id_setQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_ = JNIEnv.GetMethodID(class_ref, "setQuietTimeInterval",
                    "(Ljava/util/Date;Ljava/util/Date;)V");
            // Both Dates are already Java objects with their own handles, so no references are
            // created and there is no finally block.
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            // Exact-type dispatch, as elsewhere in the class.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod( Handle, id_setQuietTimeInterval_Ljava_util_Date_Ljava_util_Date_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod( Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setQuietTimeInterval", "(Ljava/util/Date;Ljava/util/Date;)V"), __args);
        }

        /// <summary>
        /// Delegate cache for Java calls to updateRegistration.
        /// </summary>
        static Delegate cb_updateRegistration;
#pragma warning disable 0169
        static Delegate GetUpdateRegistrationHandler()
        {
            if (cb_updateRegistration == null)
                cb_updateRegistration = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_UpdateRegistration);
            return cb_updateRegistration;
        }

        /// <summary>
        /// Forwards the Java call to the managed virtual method.
        /// </summary>
        static void n_UpdateRegistration(IntPtr jnienv, IntPtr native__this)
        {
            Java.Lang.Object.GetObject<PushManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).
                UpdateRegistration();
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on the first call.
        /// </summary>
        static IntPtr id_updateRegistration;

        // Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='PushManager']/method[@name='updateRegistration' and count(parameter)=0]"
        [Register("updateRegistration", "()V", "GetUpdateRegistrationHandler")]
        public virtual void UpdateRegistration()
        {
            // No arguments and no result, so this is just the void call with the dispatch choice.
            if (id_updateRegistration == IntPtr.Zero)
                id_updateRegistration = JNIEnv.GetMethodID(class_ref, "updateRegistration", "()V");
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_updateRegistration);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "updateRegistration", "()V"));
        }

        /// <summary>
        /// Mirrors the nested Java class PushManager$QuietTime. It carries only constants and its
        /// own class lookup.
        /// </summary>
        [Register("com/elnonix/push/PushManager$QuietTime", DoNotGenerateAcw = true)]
        public sealed class QuietTime : Java.Lang.Object
        {
            /// <summary>
            /// Class reference cache for the nested Java class, separate from the outer class's
            /// field.
            /// </summary>
            internal new static IntPtr java_class_handle;

            /// <summary>
            /// Resolved by FindClass on the first read and reused after that.
            /// </summary>
            internal static IntPtr class_ref
            {
                get
                {
                    return JNIEnv.FindClass("com/elnonix/push/PushManager$QuietTime", ref java_class_handle);
                }
            }

            /// <summary>
            /// Points subclass-path calls at the nested Java class.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return QuietTime.class_ref; }
            }

            /// <summary>
            /// The class is sealed, so in practice GetType() always equals this type.
            /// </summary>
            protected override Type ThresholdType
            {
                get { return typeof (PushManager.QuietTime); }
            }

            /// <summary>
            /// Internal, so new instances can only wrap Java objects that already exist; managed
            /// code here cannot create one.
            /// </summary>
            internal QuietTime(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// A C# const is copied into every caller when it is built, so changing this value
            /// means rebuilding the code that uses it.
            /// </summary>
            [Register("END_HOUR_KEY")]
            public const string EndHourKey = "com.elnonix.push.QuietTime.END_HOUR";

            [Register("END_MIN_KEY")]
            public const string EndMinKey = "com.elnonix.push.QuietTime.END_MINUTE";

            /// <summary>
            /// A plain int marker, copied into callers in the same way as the string keys.
            /// </summary>
            [Register("NOT_SET_VAL")]
            public const int NotSetVal = -1;

            /// <summary>
            /// Start and end keys come in hour and minute pairs, so the four keys together describe
            /// one interval.
            /// </summary>
            [Register("START_HOUR_KEY")]
            public const string StartHourKey = "com.elnonix.push.QuietTime.START_HOUR";

            [Register("START_MIN_KEY")]
            public const string StartMinKey = "com.elnonix.push.QuietTime.START_MINUTE";
        }

		/// <summary>
		/// Outer-class constants exposed under the Java field names given in each Register
		/// attribute. Like all consts, they are copied into the code that uses them.
		/// </summary>
		[Register("ACTION_CHANNEL_UPDATED")]
		public const string ActionChannelUpdated = "com.elnonix.push.CHANNEL_UPDATED";

		/// <summary>
		/// The proxy variants keep a prefix without the push segment, unlike the plain action
		/// strings above and below.
		/// </summary>
		[Register("ACTION_NOTIFICATION_BUTTON_OPENED_PROXY")]
		public const string ActionNotificationButtonOpenedProxy = "com.elnonix.ACTION_NOTIFICATION_BUTTON_OPENED_PROXY";

		[Register("ACTION_NOTIFICATION_DISMISSED")]
		public const string ActionNotificationDismissed = "com.elnonix.push.DISMISSED";

		[Register("ACTION_NOTIFICATION_DISMISSED_PROXY")]
		public const string ActionNotificationDismissedProxy = "com.elnonix.ACTION_NOTIFICATION_DISMISSED_PROXY";

		[Register("ACTION_NOTIFICATION_OPENED")]
		public const string ActionNotificationOpened = "com.elnonix.push.OPENED";

		[Register("ACTION_NOTIFICATION_OPENED_PROXY")]
		public const string ActionNotificationOpenedProxy = "com.elnonix.ACTION_NOTIFICATION_OPENED_PROXY";

		[Register("ACTION_PUSH_RECEIVED")]
		public const string ActionPushReceived = "com.elnonix.push.RECEIVED";

		/// <summary>
		/// The EXTRA_ constants are string keys; they are kept separate from the ACTION_ values
		/// above.
		/// </summary>
		[Register("EXTRA_CHANNEL_CREATE_REQUEST")]
		public const string ExtraChannelCreateRequest = "com.elnonix.push.EXTRA_CHANNEL_CREATE_REQUEST";

		[Register("EXTRA_CHANNEL_ID")]
		public const string ExtraChannelId = "com.elnonix.push.EXTRA_CHANNEL_ID";

		[Register("EXTRA_ERROR")]
		public const string ExtraError = "com.elnonix.push.EXTRA_ERROR";

		[Register("EXTRA_NOTIFICATION_ACTION_BUTTON_DESCRIPTION")]
		public const string ExtraNotificationActionButtonDescription = "com.elnonix.push.EXTRA_NOTIFICATION_ACTION_BUTTON_DESCRIPTION";

		[Register("EXTRA_NOTIFICATION_BUTTON_ACTIONS_PAYLOAD")]
		public const string ExtraNotificationButtonActionsPayload = "com.elnonix.push.EXTRA_NOTIFICATION_BUTTON_ACTIONS_PAYLOAD";

		[Register("EXTRA_NOTIFICATION_BUTTON_FOREGROUND")]
		public const string ExtraNotificationButtonForeground = "com.elnonix.push.EXTRA_NOTIFICATION_BUTTON_FOREGROUND";

		[Register("EXTRA_NOTIFICATION_BUTTON_ID")]
		public const string ExtraNotificationButtonId = "com.elnonix.push.EXTRA_NOTIFICATION_BUTTON_ID";

		[Register("EXTRA_NOTIFICATION_CONTENT_INTENT")]
		public const string ExtraNotificationContentIntent = "com.elnonix.push.EXTRA_NOTIFICATION_CONTENT_INTENT";

		[Register("EXTRA_NOTIFICATION_DELETE_INTENT")]
		public const string ExtraNotificationDeleteIntent = "com.elnonix.push.EXTRA_NOTIFICATION_DELETE_INTENT";

		/// <summary>
		/// The value here lacks the EXTRA_ segment that the other extras carry, so code building
		/// keys should use this constant rather than assume a naming pattern.
		/// </summary>
		[Register("EXTRA_NOTIFICATION_ID")]
		public const string ExtraNotificationId = "com.elnonix.push.NOTIFICATION_ID";

		/// <summary>
		/// The last of the extra keys, also copied into callers at build time.
		/// </summary>
		[Register("EXTRA_PUSH_MESSAGE_BUNDLE")]
		public const string ExtraPushMessageBundle = "com.elnonix.push.EXTRA_PUSH_MESSAGE_BUNDLE";
    }
}
