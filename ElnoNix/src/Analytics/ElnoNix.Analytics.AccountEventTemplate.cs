/*
 * Exposes a Java analytics template class to managed code through JNI. Each managed method looks
 * up and caches a Java method ID, puts its argument into a JValue, calls the Java method on the
 * wrapped handle and wraps the Java object that comes back. The setters return an
 * AccountEventTemplate, which lets calls be chained, and CreateEvent turns a template into a
 * CustomEvent. Each virtual method has a paired static n_ callback and a lazily built delegate, so
 * a managed subclass override is reached when Java calls that method. All members share the class
 * handle that class_ref caches.
 */
using System;
using System.Text;

using Android.Runtime;

namespace ElnoNix.Analytics
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='AccountEventTemplate']"
	[global::Android.Runtime.Register ("com/elnonix/analytics/AccountEventTemplate", DoNotGenerateAcw=true)]
	public class AccountEventTemplate : global::Java.Lang.Object {

		/// <summary>
		/// Register ties this constant to the Java field ACCOUNT_EVENT_TEMPLATE; being const, its
		/// value is copied into every compiled caller, so changing it here only takes effect in
		/// callers once they are rebuilt.
		/// </summary>
		[Register ("ACCOUNT_EVENT_TEMPLATE")]
		public const string TemplateName = "account";

		/// <summary>
		/// Mapped to the Java field REGISTERED_ACCOUNT_EVENT and, like TemplateName, inlined into
		/// callers at compile time.
		/// </summary>
		[Register ("REGISTERED_ACCOUNT_EVENT")]
		public const string RegisteredAccountEvent = "registered_account";

		/// <summary>
		/// Starts as IntPtr.Zero and is filled in by FindClass on first use of class_ref, then
		/// shared by every method lookup in this class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Passing the field by ref lets FindClass look the class up only while the field
				// is still zero and return the stored handle afterwards.
				return JNIEnv.FindClass ("com/elnonix/analytics/AccountEventTemplate", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose own implementation the nonvirtual branches call when the instance
		/// is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every instance method; equality means the object is exactly
		/// this wrapper and not a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AccountEventTemplate); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class how ownership of
		/// javaReference passes to the new wrapper.
		/// </summary>
		protected AccountEventTemplate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Holds the delegate for n_CreateEvent once built, so later handler lookups reuse it
		/// instead of creating a new one.
		/// </summary>
		static Delegate cb_createEvent;
#pragma warning disable 0169
		/// <summary>
		/// Named as the handler in CreateEvent's Register attribute, which is how the runtime finds
		/// the callback when Java's createEvent must reach a managed override.
		/// </summary>
		static Delegate GetCreateEventHandler ()
		{
			if (cb_createEvent == null)
				cb_createEvent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CreateEvent);
			return cb_createEvent;
		}

		/// <summary>
		/// Java calls this with its environment pointer and its this reference. The managed peer is
		/// fetched with DoNotTransfer because the Java caller still owns that reference. The
		/// virtual CreateEvent then runs, so a subclass override takes effect, and its result goes
		/// back as a new local reference.
		/// </summary>
		static IntPtr n_CreateEvent (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<ElnoNix.Analytics.AccountEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CreateEvent ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero means the ID has not been looked up yet; the first call stores it and later calls
		/// skip GetMethodID.
		/// </summary>
		static IntPtr id_createEvent;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='AccountEventTemplate']/method[@name='createEvent' and count(parameter)=0]"
		[Register ("createEvent", "()Lcom/elnonix/analytics/CustomEvent;", "GetCreateEventHandler")]
		public virtual unsafe global::ElnoNix.Analytics.CustomEvent CreateEvent ()
		{
			if (id_createEvent == IntPtr.Zero)
				id_createEvent = JNIEnv.GetMethodID (class_ref, "createEvent", "()Lcom/elnonix/analytics/CustomEvent;");
			// An exact-type instance gets an ordinary virtual call. For a managed subclass the
			// nonvirtual call runs this class's Java implementation directly. A virtual call there
			// would go back through n_CreateEvent into the override and recurse. This branch
			// fetches the method ID on every call rather than using the cached one.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent> (JNIEnv.CallObjectMethod  (Handle, id_createEvent), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createEvent", "()Lcom/elnonix/analytics/CustomEvent;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached ID of the static Java factory, filled on first call.
		/// </summary>
		static IntPtr id_newRegisteredTemplate;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='AccountEventTemplate']/method[@name='newRegisteredTemplate' and count(parameter)=0]"
		[Register ("newRegisteredTemplate", "()Lcom/elnonix/analytics/AccountEventTemplate;", "")]
		public static global::ElnoNix.Analytics.AccountEventTemplate NewRegisteredTemplate ()
		{
			// Static methods need GetStaticMethodID, and there is no instance type to test, so no
			// threshold branch follows.
			if (id_newRegisteredTemplate == IntPtr.Zero)
				id_newRegisteredTemplate = JNIEnv.GetStaticMethodID (class_ref, "newRegisteredTemplate", "()Lcom/elnonix/analytics/AccountEventTemplate;");
			// TransferLocalRef hands the returned local reference to the new wrapper, so nothing
			// here deletes it.
			return global::Java.Lang.Object.GetObject<ElnoNix.Analytics.AccountEventTemplate>  (JNIEnv.CallStaticObjectMethod (class_ref, id_newRegisteredTemplate), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Same lazy delegate caching as cb_createEvent, for the setCategory callback.
		/// </summary>
		static Delegate cb_setCategory_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCategory_Ljava_lang_String_Handler ()
		{
			if (cb_setCategory_Ljava_lang_String_ == null)
				cb_setCategory_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCategory_Ljava_lang_String_);
			return cb_setCategory_Ljava_lang_String_;
		}

		static IntPtr n_SetCategory_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used for both incoming handles because they belong to the Java
			// caller for the length of the call.
			global::ElnoNix.Analytics.AccountEventTemplate __this = global::Java.Lang.Object.GetObject<ElnoNix.Analytics.AccountEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string before the override sees it.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The override's returned wrapper is turned into a fresh local reference for Java to
			// receive.
			return JNIEnv.ToLocalJniHandle( __this.SetCategory (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setCategory_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='AccountEventTemplate']/method[@name='setCategory' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCategory", "(Ljava/lang/String;)Lcom/elnonix/analytics/AccountEventTemplate;", "GetSetCategory_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.AccountEventTemplate SetCategory (string p0)
		{
			if (id_setCategory_Ljava_lang_String_ == IntPtr.Zero)
				id_setCategory_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCategory", "(Ljava/lang/String;)Lcom/elnonix/analytics/AccountEventTemplate;");
			// NewString creates a local reference owned by this method; the finally block below
			// releases it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One stack slot matches the single String parameter in the signature and is freed
				// when the method returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::ElnoNix.Analytics.AccountEventTemplate __ret;
				// Same exact-type test as CreateEvent: virtual call for this wrapper, nonvirtual
				// call to ThresholdClass for a subclass.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AccountEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setCategory_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AccountEventTemplate> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCategory", "(Ljava/lang/String;)Lcom/elnonix/analytics/AccountEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Runs even when the Java call throws, so repeated calls do not pile up local
				// references in the current JNI frame.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the setTransactionId callback, built on first request.
		/// </summary>
		static Delegate cb_setTransactionId_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTransactionId_Ljava_lang_String_Handler ()
		{
			if (cb_setTransactionId_Ljava_lang_String_ == null)
				cb_setTransactionId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTransactionId_Ljava_lang_String_);
			return cb_setTransactionId_Ljava_lang_String_;
		}

		/// <summary>
		/// Mirrors n_SetCategory_Ljava_lang_String_: borrows both incoming handles, converts the
		/// string, then calls the possibly overridden managed setter.
		/// </summary>
		static IntPtr n_SetTransactionId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.AccountEventTemplate __this = global::Java.Lang.Object.GetObject<ElnoNix.Analytics.AccountEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle( __this.SetTransactionId (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setTransactionId_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='AccountEventTemplate']/method[@name='setTransactionId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTransactionId", "(Ljava/lang/String;)Lcom/elnonix/analytics/AccountEventTemplate;", "GetSetTransactionId_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.AccountEventTemplate SetTransactionId (string p0)
		{
			// Separate cached ID; each Java method name and signature pair needs its own lookup.
			if (id_setTransactionId_Ljava_lang_String_ == IntPtr.Zero)
				id_setTransactionId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTransactionId", "(Ljava/lang/String;)Lcom/elnonix/analytics/AccountEventTemplate;");
			// Local string reference owned here and deleted in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::ElnoNix.Analytics.AccountEventTemplate __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AccountEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setTransactionId_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AccountEventTemplate> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTransactionId", "(Ljava/lang/String;)Lcom/elnonix/analytics/AccountEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Releases the argument string whether the call returned or threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the double overload of setValue.
		/// </summary>
		static Delegate cb_setValue_D;
#pragma warning disable 0169
		static Delegate GetSetValue_DHandler ()
		{
			if (cb_setValue_D == null)
				cb_setValue_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetValue_D);
			return cb_setValue_D;
		}

		/// <summary>
		/// A double arrives as a plain value, so only the this handle needs wrapping.
		/// </summary>
		static IntPtr n_SetValue_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<ElnoNix.Analytics.AccountEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetValue (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Held apart from the other setValue IDs because the JNI signature (D) selects a different
		/// Java overload.
		/// </summary>
		static IntPtr id_setValue_D;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='AccountEventTemplate']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("setValue", "(D)Lcom/elnonix/analytics/AccountEventTemplate;", "GetSetValue_DHandler")]
		public virtual unsafe global::ElnoNix.Analytics.AccountEventTemplate SetValue (double p0)
		{
			if (id_setValue_D == IntPtr.Zero)
				id_setValue_D = JNIEnv.GetMethodID (class_ref, "setValue", "(D)Lcom/elnonix/analytics/AccountEventTemplate;");
			// The double is stored directly in the JValue; no JNI reference is created, so no
			// try/finally is needed.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AccountEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setValue_D, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AccountEventTemplate> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setValue", "(D)Lcom/elnonix/analytics/AccountEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the int overload of setValue.
		/// </summary>
		static Delegate cb_setValue_I;
#pragma warning disable 0169
		static Delegate GetSetValue_IHandler ()
		{
			if (cb_setValue_I == null)
				cb_setValue_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetValue_I);
			return cb_setValue_I;
		}

		/// <summary>
		/// Like n_SetValue_D but takes an int; C# overload resolution routes this to SetValue(int).
		/// </summary>
		static IntPtr n_SetValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<ElnoNix.Analytics.AccountEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetValue (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the (I) signature. C# picks the overload from the argument type:
		/// SetValue(5) comes here, while SetValue(5.0) goes to the double overload.
		/// </summary>
		static IntPtr id_setValue_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='AccountEventTemplate']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setValue", "(I)Lcom/elnonix/analytics/AccountEventTemplate;", "GetSetValue_IHandler")]
		public virtual unsafe global::ElnoNix.Analytics.AccountEventTemplate SetValue (int p0)
		{
			if (id_setValue_I == IntPtr.Zero)
				id_setValue_I = JNIEnv.GetMethodID (class_ref, "setValue", "(I)Lcom/elnonix/analytics/AccountEventTemplate;");
			// The int is passed by value in the JValue, with no reference to release afterwards.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AccountEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setValue_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AccountEventTemplate> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setValue", "(I)Lcom/elnonix/analytics/AccountEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the String overload of setValue.
		/// </summary>
		static Delegate cb_setValue_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetValue_Ljava_lang_String_Handler ()
		{
			if (cb_setValue_Ljava_lang_String_ == null)
				cb_setValue_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetValue_Ljava_lang_String_);
			return cb_setValue_Ljava_lang_String_;
		}

		/// <summary>
		/// Borrows both incoming handles, converts the string and calls the managed
		/// SetValue(string).
		/// </summary>
		static IntPtr n_SetValue_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.AccountEventTemplate __this = global::Java.Lang.Object.GetObject<ElnoNix.Analytics.AccountEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle( __this.SetValue (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the String signature of setValue.
		/// </summary>
		static IntPtr id_setValue_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='AccountEventTemplate']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setValue", "(Ljava/lang/String;)Lcom/elnonix/analytics/AccountEventTemplate;", "GetSetValue_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.AccountEventTemplate SetValue (string p0)
		{
			if (id_setValue_Ljava_lang_String_ == IntPtr.Zero)
				id_setValue_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setValue", "(Ljava/lang/String;)Lcom/elnonix/analytics/AccountEventTemplate;");
			// Local string reference created here and always deleted in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::ElnoNix.Analytics.AccountEventTemplate __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AccountEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setValue_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AccountEventTemplate> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setValue", "(Ljava/lang/String;)Lcom/elnonix/analytics/AccountEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Frees the argument string on every exit path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the BigDecimal overload of setValue.
		/// </summary>
		static Delegate cb_setValue_Ljava_math_BigDecimal_;
#pragma warning disable 0169
		static Delegate GetSetValue_Ljava_math_BigDecimal_Handler ()
		{
			if (cb_setValue_Ljava_math_BigDecimal_ == null)
				cb_setValue_Ljava_math_BigDecimal_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetValue_Ljava_math_BigDecimal_);
			return cb_setValue_Ljava_math_BigDecimal_;
		}

		/// <summary>
		/// Both the this reference and the BigDecimal argument are wrapped without taking
		/// ownership, since Java keeps them.
		/// </summary>
		static IntPtr n_SetValue_Ljava_math_BigDecimal_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.AccountEventTemplate __this = global::Java.Lang.Object.GetObject<ElnoNix.Analytics.AccountEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming handle gets a managed BigDecimal wrapper for the override to use.
			global::Java.Math.BigDecimal p0 = global::Java.Lang.Object.GetObject<Java.Math.BigDecimal> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle( __this.SetValue (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the BigDecimal signature of setValue.
		/// </summary>
		static IntPtr id_setValue_Ljava_math_BigDecimal_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='AccountEventTemplate']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='java.math.BigDecimal']]"
		[Register ("setValue", "(Ljava/math/BigDecimal;)Lcom/elnonix/analytics/AccountEventTemplate;", "GetSetValue_Ljava_math_BigDecimal_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.AccountEventTemplate SetValue (global::Java.Math.BigDecimal p0)
		{
			if (id_setValue_Ljava_math_BigDecimal_ == IntPtr.Zero)
				id_setValue_Ljava_math_BigDecimal_ = JNIEnv.GetMethodID (class_ref, "setValue", "(Ljava/math/BigDecimal;)Lcom/elnonix/analytics/AccountEventTemplate;");
			// The JValue holds the handle of the existing BigDecimal wrapper. Unlike the string
			// overloads no new local reference is created, so there is nothing to delete.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::ElnoNix.Analytics.AccountEventTemplate __ret;
			// Same exact-type test as the other setters, choosing between a virtual and a
			// nonvirtual call.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AccountEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setValue_Ljava_math_BigDecimal_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AccountEventTemplate> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setValue", "(Ljava/math/BigDecimal;)Lcom/elnonix/analytics/AccountEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
			// The wrapper owns the returned local reference through TransferLocalRef.
			return __ret;
		}
	}
}
