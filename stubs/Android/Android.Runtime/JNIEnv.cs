// Stands in for Mono.Android (Android.Runtime.JNIEnv): there is no JVM here, so every JNI call
// returns null, 0 or false and changes nothing.
using System;

namespace Android.Runtime {
	public static class JNIEnv {
		public static IntPtr FindClass (string classname) { return IntPtr.Zero; }
		/// <summary>
		/// The cached handle comes back as passed and is never filled in, where Mono.Android looks
		/// the class up and stores it in the cache when the cache is zero.
		/// </summary>
		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle) { return cachedJniClassHandle; }
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) { return IntPtr.Zero; }
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) { return IntPtr.Zero; }
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) { return IntPtr.Zero; }
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) { return IntPtr.Zero; }

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) { return IntPtr.Zero; }
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return IntPtr.Zero; }
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) { return IntPtr.Zero; }
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return IntPtr.Zero; }
		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return IntPtr.Zero; }
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) { return IntPtr.Zero; }
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) {}
		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) {}
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) {}
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) {}
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) {}
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) {}
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) { return false; }
		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return false; }
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) { return false; }
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return false; }
		public static unsafe bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return false; }
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) { return false; }
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) { return 0; }
		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) { return 0; }
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
		public static unsafe int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) { return 0; }
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod) { return 0; }
		public static unsafe long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) { return 0; }
		public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
		public static unsafe long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
		public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) { return 0; }
		public static double CallDoubleMethod (IntPtr jobject, IntPtr jmethod) { return 0; }
		public static unsafe double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
		public static double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) { return 0; }
		public static double CallNonvirtualDoubleMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
		public static unsafe double CallNonvirtualDoubleMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
		public static double CallNonvirtualDoubleMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) { return 0; }
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) { return IntPtr.Zero; }
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { return IntPtr.Zero; }
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) { return IntPtr.Zero; }

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) { return IntPtr.Zero; }
		public static bool GetBooleanField (IntPtr jobject, IntPtr jfieldID) { return false; }
		public static int GetIntField (IntPtr jobject, IntPtr jfieldID) { return 0; }
		public static long GetLongField (IntPtr jobject, IntPtr jfieldID) { return 0; }
		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) { return IntPtr.Zero; }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) {}
		public static void SetField (IntPtr jobject, IntPtr jfieldID, bool val) {}
		public static void SetField (IntPtr jobject, IntPtr jfieldID, int val) {}
		public static void SetField (IntPtr jobject, IntPtr jfieldID, long val) {}

		public static IntPtr NewString (string text) { return IntPtr.Zero; }
		public static string GetString (IntPtr value, JniHandleOwnership transfer) { return null; }
		public static IntPtr NewArray<T> (T [] array) { return IntPtr.Zero; }
		public static void CopyArray (IntPtr src, string [] dest) {}
		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) { return null; }

		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue [] constructorParameters) { return IntPtr.Zero; }
		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters) { return IntPtr.Zero; }
		public static IntPtr StartCreateInstance (IntPtr jniClass, IntPtr constructorId, params JValue [] constructorParameters) { return IntPtr.Zero; }
		public static unsafe IntPtr StartCreateInstance (IntPtr jniClass, IntPtr constructorId, JValue* constructorParameters) { return IntPtr.Zero; }
		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue [] constructorParameters) { return IntPtr.Zero; }
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue [] constructorParameters) {}
		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters) {}
		public static void FinishCreateInstance (IntPtr instance, IntPtr jniClass, IntPtr constructorId, params JValue [] constructorParameters) {}
		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jniClass, IntPtr constructorId, JValue* constructorParameters) {}

		/// <summary>
		/// Gives the object's own handle, where Mono.Android makes a new local reference to it.
		/// </summary>
		public static IntPtr ToLocalJniHandle (IJavaObject value) { return value == null ? IntPtr.Zero : value.Handle; }
		public static void DeleteLocalRef (IntPtr jobject) {}
		/// <summary>
		/// The same handle comes back, where Mono.Android makes a new global reference that
		/// DeleteGlobalRef must later free.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr jobject) { return jobject; }
		public static void DeleteGlobalRef (IntPtr jobject) {}
		public static IntPtr GetObjectClass (IntPtr jobject) { return IntPtr.Zero; }
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) { return false; }
		public static string GetClassNameFromInstance (IntPtr jobject) { return null; }
	}
}
