/*
 * Exposes the Java class com/elnonix/actions/ActionValue to C# through JNI. C# code can construct
 * it, read it as a boolean, number, string, list, map or JSON value, wrap primitives or objects
 * into it, and write it to an Android Parcel. Each member forwards to the Java method with the
 * matching signature. Java method and field IDs are looked up on first use and kept in static
 * fields, and class_ref resolves the class lazily. Overridable members also pair a static n_
 * callback with a Get...Handler that builds its delegate once; the Register attributes name these
 * handlers so that Java calls can reach C# overrides.
 */
using Android.OS;
using Android.Runtime;
using System;
using ElnoNix.Json;

namespace ElnoNix.Actions {
    /// <summary>
    /// Binds this type to an existing Java class name, and DoNotGenerateAcw keeps the build from
    /// emitting a second Java wrapper class for it.
    /// </summary>
    [Register("com/elnonix/actions/ActionValue", DoNotGenerateAcw = true)]
    public class ActionValue : Java.Lang.Object, IParcelable, IJsonSerializable {

        /// <summary>
        /// Cached JNI field ID for the static CREATOR field; IntPtr.Zero means it has not been
        /// looked up yet.
        /// </summary>
        static IntPtr CREATOR_jfieldId;

        [Register("CREATOR")]
        public static IParcelableCreator Creator {
            get {
                // The ID is resolved only once; if two threads race here, both store the same ID
                // for the same field.
                if (CREATOR_jfieldId == IntPtr.Zero)
                    CREATOR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
                // Unlike the ID, the field value itself is read again on every access to Creator.
                IntPtr value = JNIEnv.GetStaticObjectField(class_ref, CREATOR_jfieldId);
                // TransferLocalRef hands the local reference from GetStaticObjectField to the
                // returned wrapper, so nothing here deletes it afterwards.
                return Java.Lang.Object.GetObject<IParcelableCreator>(value, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Filled by FindClass on its first call through the ref argument and reused on later
        /// calls, so the class lookup happens once.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass("com/elnonix/actions/ActionValue", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType are what every instance member compares against to
        /// choose between a virtual and a non-virtual Java call.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof(ActionValue); }
        }

        /// <summary>
        /// Used when an existing Java reference has to be surfaced as an ActionValue; it adopts the
        /// handle under the given ownership rule and runs no Java constructor.
        /// </summary>
        protected ActionValue(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }

        static IntPtr id_ctor_Lcom_elnonix_json_JsonValue_;

        [Register(".ctor", "(Lcom/elnonix/json/JsonValue;)V", "")]
        public unsafe ActionValue(JsonValue p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            if (Handle != IntPtr.Zero)
                return;

            // Stack-allocated argument block holding the one JsonValue reference that the
            // (JsonValue) constructor signature expects.
            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(p0);
            // For a C# subclass, the object is created from the subclass's own mapped Java class,
            // so the Java side has the subclass's type. StartCreateInstance allocates it,
            // SetHandle binds it to this instance, and only then does FinishCreateInstance run the
            // constructor.
            if (GetType() != typeof(ActionValue)) {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Lcom/elnonix/json/JsonValue;)V", args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "(Lcom/elnonix/json/JsonValue;)V", args);
                return;
            }

            // Exact-type path: uses the cached constructor ID on ActionValue itself and follows
            // the same allocate, bind, then construct order.
            if (id_ctor_Lcom_elnonix_json_JsonValue_ == IntPtr.Zero)
                id_ctor_Lcom_elnonix_json_JsonValue_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Lcom/elnonix/json/JsonValue;)V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Lcom_elnonix_json_JsonValue_, args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lcom_elnonix_json_JsonValue_, args);
        }

        static IntPtr id_ctor;

        [Register(".ctor", "()V", "")]
        public ActionValue() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            // Same guard as the JsonValue constructor: an instance that already has a handle is
            // not constructed again on the Java side.
            if (Handle != IntPtr.Zero)
                return;

            // A subclass is instantiated through its own Java class with the no-argument signature
            // and an empty argument array.
            if (GetType() != typeof(ActionValue)) {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
                return;
            }

            // The no-argument constructor ID is cached separately from the JsonValue one because
            // each signature has its own ID.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
        }

        /// <summary>
        /// Delegate built once and reused for every native registration of isNull.
        /// </summary>
        static Delegate cb_isNull;
        /// <summary>
        /// Named in the Register attribute on IsNull; the runtime asks for it when a subclass
        /// overrides IsNull so that Java's isNull can be routed to the C# override.
        /// </summary>
        static Delegate GetIsNullHandler() {
            if (cb_isNull == null)
                cb_isNull = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsNull);
            return cb_isNull;
        }

        /// <summary>
        /// Java entry point: finds the C# peer for the Java this reference without taking ownership
        /// of it, then reads IsNull virtually so any C# override runs.
        /// </summary>
        static bool n_IsNull(IntPtr jnienv, IntPtr native__this) {
            ActionValue __this = Java.Lang.Object.GetObject<ActionValue>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsNull;
        }

        static IntPtr id_isNull;
        public virtual bool IsNull {
            [Register("isNull", "()Z", "GetIsNullHandler")]
            get {
                if (id_isNull == IntPtr.Zero)
                    id_isNull = JNIEnv.GetMethodID(class_ref, "isNull", "()Z");
                // Example: for class Foo : ActionValue, GetType() is Foo rather than
                // ThresholdType, so the call goes non-virtually to ActionValue's own isNull. A
                // virtual call there would dispatch back into Foo's override through its Java
                // wrapper.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_isNull);
                // On the non-virtual path the method ID is looked up on every call and not cached.
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isNull", "()Z"));
            }
        }

        static Delegate cb_getList;
        /// <summary>
        /// Handler named by the getList registration, built lazily like the other handlers.
        /// </summary>
        static Delegate GetGetListHandler() {
            if (cb_getList == null)
                cb_getList = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetList);
            return cb_getList;
        }

        static IntPtr n_GetList(IntPtr jnienv, IntPtr native__this) {
            ActionValue __this = Java.Lang.Object.GetObject<ActionValue>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle gives the Java caller a fresh local reference to the list that the
            // C# property returned.
            return JNIEnv.ToLocalJniHandle(__this.List);
        }

        static IntPtr id_getList;
        public virtual JsonList List {
            [Register("getList", "()Lcom/elnonix/json/JsonList;", "GetGetListHandler")]
            get {
                if (id_getList == IntPtr.Zero)
                    id_getList = JNIEnv.GetMethodID(class_ref, "getList", "()Lcom/elnonix/json/JsonList;");
                if (GetType() == ThresholdType)
                    return Java.Lang.Object.GetObject<JsonList>(JNIEnv.CallObjectMethod(Handle, id_getList), JniHandleOwnership.TransferLocalRef);
                return Java.Lang.Object.GetObject<JsonList>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getList", "()Lcom/elnonix/json/JsonList;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getMap;
        static Delegate GetGetMapHandler() {
            if (cb_getMap == null)
                cb_getMap = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetMap);
            return cb_getMap;
        }

        static IntPtr n_GetMap(IntPtr jnienv, IntPtr native__this) {
            ActionValue __this = Java.Lang.Object.GetObject<ActionValue>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Passes the C# Map result back to Java as a new local reference, the same way
            // n_GetList does for List.
            return JNIEnv.ToLocalJniHandle(__this.Map);
        }

        static IntPtr id_getMap;
        public virtual JsonMap Map {
            [Register("getMap", "()Lcom/elnonix/json/JsonMap;", "GetGetMapHandler")]
            get {
                if (id_getMap == IntPtr.Zero)
                    id_getMap = JNIEnv.GetMethodID(class_ref, "getMap", "()Lcom/elnonix/json/JsonMap;");
                // Same virtual or non-virtual split as List, here with the getMap signature
                // returning a JsonMap.
                if (GetType() == ThresholdType)
                    return Java.Lang.Object.GetObject<JsonMap>(JNIEnv.CallObjectMethod(Handle, id_getMap), JniHandleOwnership.TransferLocalRef);
                return Java.Lang.Object.GetObject<JsonMap>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getMap", "()Lcom/elnonix/json/JsonMap;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getString;
        static Delegate GetGetStringHandler() {
            if (cb_getString == null)
                cb_getString = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetString);
            return cb_getString;
        }

        static IntPtr n_GetString(IntPtr jnienv, IntPtr native__this) {
            ActionValue __this = Java.Lang.Object.GetObject<ActionValue>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString converts the C# result into a new Java string local reference, which is
            // returned to the Java caller.
            return JNIEnv.NewString(__this.String);
        }

        static IntPtr id_getString;
        public virtual string String {
            [Register("getString", "()Ljava/lang/String;", "GetGetStringHandler")]
            get {
                if (id_getString == IntPtr.Zero)
                    id_getString = JNIEnv.GetMethodID(class_ref, "getString", "()Ljava/lang/String;");
                if (GetType() == ThresholdType)
                    return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getString), JniHandleOwnership.TransferLocalRef);
                return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_describeContents;
        static Delegate GetDescribeContentsHandler() {
            if (cb_describeContents == null)
                cb_describeContents = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_DescribeContents);
            return cb_describeContents;
        }

        /// <summary>
        /// Java-side entry for describeContents, which forwards to the C# DescribeContents so a
        /// subclass override is honoured.
        /// </summary>
        static int n_DescribeContents(IntPtr jnienv, IntPtr native__this) {
            ActionValue __this = Java.Lang.Object.GetObject<ActionValue>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.DescribeContents();
        }

        static IntPtr id_describeContents;
        [Register("describeContents", "()I", "GetDescribeContentsHandler")]
        public virtual int DescribeContents() {
            if (id_describeContents == IntPtr.Zero)
                id_describeContents = JNIEnv.GetMethodID(class_ref, "describeContents", "()I");
            // The int result comes straight back from CallIntMethod, with no wrapper or reference
            // to release.
            if (GetType() == ThresholdType)
                return JNIEnv.CallIntMethod(Handle, id_describeContents);
            return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "describeContents", "()I"));
        }

        static Delegate cb_getBoolean_Z;
        static Delegate GetGetBoolean_ZHandler() {
            if (cb_getBoolean_Z == null)
                cb_getBoolean_Z = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool, bool>)n_GetBoolean_Z);
            return cb_getBoolean_Z;
        }

        /// <summary>
        /// The Java boolean argument arrives already as a C# bool and is passed through to
        /// GetBoolean unchanged.
        /// </summary>
        static bool n_GetBoolean_Z(IntPtr jnienv, IntPtr native__this, bool p0) {
            ActionValue __this = Java.Lang.Object.GetObject<ActionValue>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetBoolean(p0);
        }

        static IntPtr id_getBoolean_Z;
        [Register("getBoolean", "(Z)Z", "GetGetBoolean_ZHandler")]
        public virtual unsafe bool GetBoolean(bool p0) {
            if (id_getBoolean_Z == IntPtr.Zero)
                id_getBoolean_Z = JNIEnv.GetMethodID(class_ref, "getBoolean", "(Z)Z");
            // The single bool argument is packed into a JValue to match the (Z)Z signature.
            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(p0);
            if (GetType() == ThresholdType)
                return JNIEnv.CallBooleanMethod(Handle, id_getBoolean_Z, args);
            return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getBoolean", "(Z)Z"), args);
        }

        static Delegate cb_getDouble_D;
        static Delegate GetGetDouble_DHandler() {
            if (cb_getDouble_D == null)
                cb_getDouble_D = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, double, double>)n_GetDouble_D);
            return cb_getDouble_D;
        }

        /// <summary>
        /// Java double arguments and results cross as plain doubles, with no references involved.
        /// </summary>
        static double n_GetDouble_D(IntPtr jnienv, IntPtr native__this, double p0) {
            ActionValue __this = Java.Lang.Object.GetObject<ActionValue>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetDouble(p0);
        }

        static IntPtr id_getDouble_D;
        [Register("getDouble", "(D)D", "GetGetDouble_DHandler")]
        public virtual unsafe double GetDouble(double p0) {
            if (id_getDouble_D == IntPtr.Zero)
                id_getDouble_D = JNIEnv.GetMethodID(class_ref, "getDouble", "(D)D");
            JValue* args = stackalloc JValue[1];
            // The double argument fills the one slot that the (D)D signature expects.
            args[0] = new JValue(p0);
            if (GetType() == ThresholdType)
                return JNIEnv.CallDoubleMethod(Handle, id_getDouble_D, args);
            return JNIEnv.CallNonvirtualDoubleMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getDouble", "(D)D"), args);
        }

        static Delegate cb_getInt_I;
        static Delegate GetGetInt_IHandler() {
            if (cb_getInt_I == null)
                cb_getInt_I = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, int>)n_GetInt_I);
            return cb_getInt_I;
        }

        static int n_GetInt_I(IntPtr jnienv, IntPtr native__this, int p0) {
            ActionValue __this = Java.Lang.Object.GetObject<ActionValue>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards to GetInt so a C# override decides the value returned to Java.
            return __this.GetInt(p0);
        }

        static IntPtr id_getInt_I;
        [Register("getInt", "(I)I", "GetGetInt_IHandler")]
        public virtual unsafe int GetInt(int p0) {
            if (id_getInt_I == IntPtr.Zero)
                id_getInt_I = JNIEnv.GetMethodID(class_ref, "getInt", "(I)I");
            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(p0);
            if (GetType() == ThresholdType)
                return JNIEnv.CallIntMethod(Handle, id_getInt_I, args);
            return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getInt", "(I)I"), args);
        }

        static Delegate cb_getLong_J;
        static Delegate GetGetLong_JHandler() {
            if (cb_getLong_J == null)
                cb_getLong_J = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long, long>)n_GetLong_J);
            return cb_getLong_J;
        }

        static long n_GetLong_J(IntPtr jnienv, IntPtr native__this, long p0) {
            ActionValue __this = Java.Lang.Object.GetObject<ActionValue>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The long passes through directly; Java long and C# long are both 64-bit.
            return __this.GetLong(p0);
        }

        static IntPtr id_getLong_J;
        [Register("getLong", "(J)J", "GetGetLong_JHandler")]
        public virtual unsafe long GetLong(long p0) {
            if (id_getLong_J == IntPtr.Zero)
                id_getLong_J = JNIEnv.GetMethodID(class_ref, "getLong", "(J)J");
            JValue* args = stackalloc JValue[1];
            // The long argument is packed for the (J)J signature.
            args[0] = new JValue(p0);
            if (GetType() == ThresholdType)
                return JNIEnv.CallLongMethod(Handle, id_getLong_J, args);
            return JNIEnv.CallNonvirtualLongMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getLong", "(J)J"), args);
        }

        static Delegate cb_getString_Ljava_lang_String_;
        static Delegate GetGetString_Ljava_lang_String_Handler() {
            if (cb_getString_Ljava_lang_String_ == null)
                cb_getString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_GetString_Ljava_lang_String_);
            return cb_getString_Ljava_lang_String_;
        }

        /// <summary>
        /// The Java string argument belongs to the caller, so it is read with DoNotTransfer and not
        /// deleted here.
        /// </summary>
        static IntPtr n_GetString_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
            ActionValue __this = Java.Lang.Object.GetObject<ActionValue>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            // The C# result becomes a new Java string local reference handed back to Java.
            return JNIEnv.NewString(__this.GetString(p0));
        }

        static IntPtr id_getString_Ljava_lang_String_;
        [Register("getString", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetString_Ljava_lang_String_Handler")]
        public virtual unsafe string GetString(string p0) {
            if (id_getString_Ljava_lang_String_ == IntPtr.Zero)
                id_getString_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "getString", "(Ljava/lang/String;)Ljava/lang/String;");
            // NewString creates a local reference owned by this method, and the finally block
            // deletes it whether or not the Java call throws.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try {
                JValue* args = stackalloc JValue[1];
                args[0] = new JValue(native_p0);
                string result;
                if (GetType() == ThresholdType)
                    result = JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getString_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
                else
                    result = JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getString", "(Ljava/lang/String;)Ljava/lang/String;"), args), JniHandleOwnership.TransferLocalRef);
                // The return sits inside try, so the finally below still runs before control
                // leaves the method.
                return result;
            } finally {
                // The Java result string has already been copied into result and released by
                // GetString, so only the argument reference remains to delete.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        static Delegate cb_toJsonValue;
        static Delegate GetToJsonValueHandler() {
            if (cb_toJsonValue == null)
                cb_toJsonValue = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_ToJsonValue);
            return cb_toJsonValue;
        }

        static IntPtr n_ToJsonValue(IntPtr jnienv, IntPtr native__this) {
            ActionValue __this = Java.Lang.Object.GetObject<ActionValue>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns the C# ToJsonValue result to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle(__this.ToJsonValue());
        }

        static IntPtr id_toJsonValue;
        [Register("toJsonValue", "()Lcom/elnonix/json/JsonValue;", "GetToJsonValueHandler")]
        public virtual JsonValue ToJsonValue() {
            if (id_toJsonValue == IntPtr.Zero)
                id_toJsonValue = JNIEnv.GetMethodID(class_ref, "toJsonValue", "()Lcom/elnonix/json/JsonValue;");
            // Same virtual or non-virtual choice as the other instance members, here returning a
            // JsonValue peer that owns the returned local reference.
            if (GetType() == ThresholdType)
                return Java.Lang.Object.GetObject<JsonValue>(JNIEnv.CallObjectMethod(Handle, id_toJsonValue), JniHandleOwnership.TransferLocalRef);
            return Java.Lang.Object.GetObject<JsonValue>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "toJsonValue", "()Lcom/elnonix/json/JsonValue;")), JniHandleOwnership.TransferLocalRef);
        }

        static IntPtr id_wrap_Z;
        [Register("wrap", "(Z)Lcom/elnonix/actions/ActionValue;", "")]
        public static unsafe ActionValue Wrap(bool p0) {
            if (id_wrap_Z == IntPtr.Zero)
                id_wrap_Z = JNIEnv.GetStaticMethodID(class_ref, "wrap", "(Z)Lcom/elnonix/actions/ActionValue;");
            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(p0);
            // The returned ActionValue wrapper takes ownership of the local reference that the
            // static call produced.
            return Java.Lang.Object.GetObject<ActionValue>(JNIEnv.CallStaticObjectMethod(class_ref, id_wrap_Z, args), JniHandleOwnership.TransferLocalRef);
        }

        static IntPtr id_wrap_C;
        [Register("wrap", "(C)Lcom/elnonix/actions/ActionValue;", "")]
        public static unsafe ActionValue Wrap(char p0) {
            if (id_wrap_C == IntPtr.Zero)
                id_wrap_C = JNIEnv.GetStaticMethodID(class_ref, "wrap", "(C)Lcom/elnonix/actions/ActionValue;");
            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(p0);
            return Java.Lang.Object.GetObject<ActionValue>(JNIEnv.CallStaticObjectMethod(class_ref, id_wrap_C, args), JniHandleOwnership.TransferLocalRef);
        }

        static IntPtr id_wrap_Lcom_elnonix_json_JsonSerializable_;
        [Register("wrap", "(Lcom/elnonix/json/JsonSerializable;)Lcom/elnonix/actions/ActionValue;", "")]
        public static unsafe ActionValue Wrap(IJsonSerializable p0) {
            if (id_wrap_Lcom_elnonix_json_JsonSerializable_ == IntPtr.Zero)
                id_wrap_Lcom_elnonix_json_JsonSerializable_ = JNIEnv.GetStaticMethodID(class_ref, "wrap", "(Lcom/elnonix/json/JsonSerializable;)Lcom/elnonix/actions/ActionValue;");
            JValue* args = stackalloc JValue[1];
            // The interface argument is passed to Java as the object reference behind p0.
            args[0] = new JValue(p0);
            return Java.Lang.Object.GetObject<ActionValue>(JNIEnv.CallStaticObjectMethod(class_ref, id_wrap_Lcom_elnonix_json_JsonSerializable_, args), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// C# overload resolution picks the Java method: Wrap(5) calls wrap(int) with (I), Wrap(5L)
        /// calls wrap(long) with (J), and a short argument converts implicitly and lands here at
        /// the int overload.
        /// </summary>
        static IntPtr id_wrap_I;
        [Register("wrap", "(I)Lcom/elnonix/actions/ActionValue;", "")]
        public static unsafe ActionValue Wrap(int p0) {
            if (id_wrap_I == IntPtr.Zero)
                id_wrap_I = JNIEnv.GetStaticMethodID(class_ref, "wrap", "(I)Lcom/elnonix/actions/ActionValue;");
            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(p0);
            return Java.Lang.Object.GetObject<ActionValue>(JNIEnv.CallStaticObjectMethod(class_ref, id_wrap_I, args), JniHandleOwnership.TransferLocalRef);
        }

        static IntPtr id_wrap_Ljava_lang_Object_;
        [Register("wrap", "(Ljava/lang/Object;)Lcom/elnonix/actions/ActionValue;", "")]
        public static unsafe ActionValue Wrap(Java.Lang.Object p0) {
            if (id_wrap_Ljava_lang_Object_ == IntPtr.Zero)
                id_wrap_Ljava_lang_Object_ = JNIEnv.GetStaticMethodID(class_ref, "wrap", "(Ljava/lang/Object;)Lcom/elnonix/actions/ActionValue;");
            JValue* args = stackalloc JValue[1];
            // Receives any Java.Lang.Object argument that does not match a more specific overload
            // at compile time.
            args[0] = new JValue(p0);
            return Java.Lang.Object.GetObject<ActionValue>(JNIEnv.CallStaticObjectMethod(class_ref, id_wrap_Ljava_lang_Object_, args), JniHandleOwnership.TransferLocalRef);
        }

        static IntPtr id_wrap_Ljava_lang_String_;
        [Register("wrap", "(Ljava/lang/String;)Lcom/elnonix/actions/ActionValue;", "")]
        public static unsafe ActionValue Wrap(string p0) {
            if (id_wrap_Ljava_lang_String_ == IntPtr.Zero)
                id_wrap_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "wrap", "(Ljava/lang/String;)Lcom/elnonix/actions/ActionValue;");
            // The C# string is copied into a Java string local reference, which must live until
            // the static call returns and is deleted in finally.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try {
                JValue* args = stackalloc JValue[1];
                args[0] = new JValue(native_p0);
                // The returned ActionValue wrapper owns the result reference, while the string
                // argument reference is still released below.
                return Java.Lang.Object.GetObject<ActionValue>(JNIEnv.CallStaticObjectMethod(class_ref, id_wrap_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        static IntPtr id_wrap_J;
        [Register("wrap", "(J)Lcom/elnonix/actions/ActionValue;", "")]
        public static unsafe ActionValue Wrap(long p0) {
            if (id_wrap_J == IntPtr.Zero)
                id_wrap_J = JNIEnv.GetStaticMethodID(class_ref, "wrap", "(J)Lcom/elnonix/actions/ActionValue;");
            JValue* args = stackalloc JValue[1];
            // The 64-bit value fills the single slot for the (J) signature.
            args[0] = new JValue(p0);
            return Java.Lang.Object.GetObject<ActionValue>(JNIEnv.CallStaticObjectMethod(class_ref, id_wrap_J, args), JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
        static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler() {
            if (cb_writeToParcel_Landroid_os_Parcel_I == null)
                cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int>)n_WriteToParcel_Landroid_os_Parcel_I);
            return cb_writeToParcel_Landroid_os_Parcel_I;
        }

        static void n_WriteToParcel_Landroid_os_Parcel_I(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1) {
            ActionValue __this = Java.Lang.Object.GetObject<ActionValue>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Parcel reference belongs to the Java caller, so its wrapper is obtained with
            // DoNotTransfer.
            Parcel p0 = Java.Lang.Object.GetObject<Parcel>(native_p0, JniHandleOwnership.DoNotTransfer);
            // Java passes the write flags as a plain int, which is cast back to
            // ParcelableWriteFlags for the C# method.
            ParcelableWriteFlags p1 = (ParcelableWriteFlags)native_p1;
            __this.WriteToParcel(p0, p1);
        }

        static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
        [Register("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
        public virtual unsafe void WriteToParcel(Parcel p0, [GeneratedEnum] ParcelableWriteFlags p1) {
            if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
                id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID(class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
            // Two argument slots: the Parcel reference first, then the flags as an int, matching
            // (Landroid/os/Parcel;I)V.
            JValue* args = stackalloc JValue[2];
            args[0] = new JValue(p0);
            args[1] = new JValue((int)p1);
            // For the exact type the virtual call is made, and the early return keeps the
            // non-virtual call below from running a second write.
            if (GetType() == ThresholdType) {
                JNIEnv.CallVoidMethod(Handle, id_writeToParcel_Landroid_os_Parcel_I, args);
                return;
            }
            // Subclasses reach ActionValue's own writeToParcel non-virtually, so an overriding C#
            // WriteToParcel that calls base does not loop back into itself.
            JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "writeToParcel", "(Landroid/os/Parcel;I)V"), args);
        }
    }
}
