/*
 * Wraps a Java analytics class so C# code can use it through JNI. It offers event-name constants,
 * static factories that return media templates for browsed, consumed, shared and starred content,
 * setters that return a template so calls can be chained, and CreateEvent, which turns a template
 * into a CustomEvent. Every member resolves the Java class through class_ref, looks up its JNI
 * method ID once, converts arguments to JValue slots, calls Java and wraps the returned reference.
 * Instance members also have a handler and an n_ callback, so Java can call managed overrides in
 * subclasses. The constructor is protected and wraps an existing Java reference, so callers get
 * templates from the static factories.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Analytics {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='MediaEventTemplate']"
	[global::Android.Runtime.Register ("com/elnonix/analytics/MediaEventTemplate", DoNotGenerateAcw=true)]
	public partial class MediaEventTemplate : global::Java.Lang.Object {

		/// <summary>
		/// Register links this constant to the Java field of that name. Because it is a C# const,
		/// its value is copied into each calling assembly at build time, so a change here reaches
		/// callers only when they are recompiled.
		/// </summary>
		[Register ("BROWSED_CONTENT_EVENT")]
		public const string BrowsedContentEvent = "browsed_content";

		/// <summary>
		/// Same pattern as BrowsedContentEvent, for the consumed-content event name.
		/// </summary>
		[Register ("CONSUMED_CONTENT_EVENT")]
		public const string ConsumedContentEvent = "consumed_content";

		/// <summary>
		/// Holds the template name itself rather than an event name; it is registered against the
		/// Java field MEDIA_EVENT_TEMPLATE.
		/// </summary>
		[Register ("MEDIA_EVENT_TEMPLATE")]
		public const string TemplateName = "media";

		/// <summary>
		/// Event name for shared content; like the other constants it is a compile-time value and
		/// makes no JNI call.
		/// </summary>
		[Register ("SHARED_CONTENT_EVENT")]
		public const string SharedContentEvent = "shared_content";

		/// <summary>
		/// Event name for starred content, matching the NewStarredTemplate factory below.
		/// </summary>
		[Register ("STARRED_CONTENT_EVENT")]
		public const string StarredContentEvent = "starred_content";

		/// <summary>
		/// Cached JNI class handle, zero until class_ref is first read; it is shared by every
		/// instance and static call in this class.
		/// </summary>
		internal	static	IntPtr	java_class_handle;
		internal	static	IntPtr	class_ref {
			get {
				// FindClass fills java_class_handle through the ref on the first call and returns
				// the cached handle after that, so each method-ID lookup below reuses one class
				// handle.
				return JNIEnv.FindClass ("com/elnonix/analytics/MediaEventTemplate", ref java_class_handle);
			}
		}

		/// <summary>
		/// Class used by the non-virtual branch of the instance methods, which reaches the Java
		/// implementation of this class directly.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every instance method to tell a plain MediaEventTemplate
		/// apart from a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (MediaEventTemplate); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected MediaEventTemplate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Delegate built once by GetCreateEventHandler and then reused, so Java-to-managed calls
		/// do not allocate a new wrapper each time.
		/// </summary>
		static Delegate cb_createEvent;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method through the connector name in CreateEvent's Register
		/// attribute when a managed subclass overrides CreateEvent, and binds the Java method to
		/// the returned delegate.
		/// </summary>
		static Delegate GetCreateEventHandler ()
		{
			if (cb_createEvent == null)
				cb_createEvent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CreateEvent);
			return cb_createEvent;
		}

		/// <summary>
		/// Entry point for Java calling createEvent on an object whose managed type overrides
		/// CreateEvent; it sends the call to the managed virtual method.
		/// </summary>
		static IntPtr n_CreateEvent (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the Java caller still owns native__this; the wrapper
			// only borrows it for the length of this call.
			global::ElnoNix.Analytics.MediaEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new local reference that Java receives as the
			// method's return value.
			return JNIEnv.ToLocalJniHandle (__this.CreateEvent ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createEvent; zero means it has not been looked up yet.
		/// </summary>
		static IntPtr id_createEvent;
		/// <summary>
		/// Gives the Java name, the JNI signature (no arguments, returns CustomEvent) and the
		/// handler used when a subclass overrides this method.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("createEvent", "()Lcom/elnonix/analytics/CustomEvent;", "GetCreateEventHandler")]
		public virtual unsafe global::ElnoNix.Analytics.CustomEvent CreateEvent ()
		{
			// The ID lookup runs only on the first call, and the cached value is reused after
			// that.
			if (id_createEvent == IntPtr.Zero)
				id_createEvent = JNIEnv.GetMethodID (class_ref, "createEvent", "()Lcom/elnonix/analytics/CustomEvent;");

			// If the runtime type is exactly MediaEventTemplate, a normal virtual Java call is
			// made. If a subclass Foo overrides CreateEvent and calls base.CreateEvent(),
			// GetType() is Foo, so a non-virtual call runs Java's own createEvent instead of
			// sending the call back through n_CreateEvent into Foo's override again. The
			// non-virtual branch looks up its method ID on every call instead of caching it.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent> (JNIEnv.CallObjectMethod  (Handle, id_createEvent), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createEvent", "()Lcom/elnonix/analytics/CustomEvent;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static factory with an empty connector, so managed code cannot override it; it always
		/// calls the Java static method.
		/// </summary>
		static IntPtr id_newBrowsedTemplate;
		[global::Android.Runtime.Register ("newBrowsedTemplate", "()Lcom/elnonix/analytics/MediaEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.MediaEventTemplate NewBrowsedTemplate ()
		{
			// Static methods need GetStaticMethodID; a method ID from GetMethodID would not suit
			// CallStaticObjectMethod.
			if (id_newBrowsedTemplate == IntPtr.Zero)
				id_newBrowsedTemplate = JNIEnv.GetStaticMethodID (class_ref, "newBrowsedTemplate", "()Lcom/elnonix/analytics/MediaEventTemplate;");
			// TransferLocalRef gives the returned local reference to the wrapper, so this method
			// does not delete it.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallStaticObjectMethod (class_ref, id_newBrowsedTemplate), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Consumed-template factory with no value. The overloads below differ only in the JNI
		/// signature of their single argument.
		/// </summary>
		static IntPtr id_newConsumedTemplate;
		[global::Android.Runtime.Register ("newConsumedTemplate", "()Lcom/elnonix/analytics/MediaEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.MediaEventTemplate NewConsumedTemplate ()
		{
			if (id_newConsumedTemplate == IntPtr.Zero)
				id_newConsumedTemplate = JNIEnv.GetStaticMethodID (class_ref, "newConsumedTemplate", "()Lcom/elnonix/analytics/MediaEventTemplate;");
			// Same call and return handling as NewBrowsedTemplate, using its own cached ID.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallStaticObjectMethod (class_ref, id_newConsumedTemplate), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Overload for a double argument, signature (D). C# overload resolution chooses it for
		/// NewConsumedTemplate(2.5), while NewConsumedTemplate(3) chooses the (I) overload.
		/// </summary>
		static IntPtr id_newConsumedTemplate_D;
		[global::Android.Runtime.Register ("newConsumedTemplate", "(D)Lcom/elnonix/analytics/MediaEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.MediaEventTemplate NewConsumedTemplate (double p0)
		{
			if (id_newConsumedTemplate_D == IntPtr.Zero)
				id_newConsumedTemplate_D = JNIEnv.GetStaticMethodID (class_ref, "newConsumedTemplate", "(D)Lcom/elnonix/analytics/MediaEventTemplate;");
			// A one-slot argument array on the stack; it is released when the method returns, so
			// nothing has to be freed.
			JValue* __args = stackalloc JValue [1];
			// The double is stored directly in the JValue; primitive arguments need no JNI
			// reference and so need no cleanup.
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newConsumedTemplate_D, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Overload for an int argument, signature (I); it has its own ID field because each
		/// signature resolves to a different Java method.
		/// </summary>
		static IntPtr id_newConsumedTemplate_I;
		[global::Android.Runtime.Register ("newConsumedTemplate", "(I)Lcom/elnonix/analytics/MediaEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.MediaEventTemplate NewConsumedTemplate (int p0)
		{
			if (id_newConsumedTemplate_I == IntPtr.Zero)
				id_newConsumedTemplate_I = JNIEnv.GetStaticMethodID (class_ref, "newConsumedTemplate", "(I)Lcom/elnonix/analytics/MediaEventTemplate;");
			JValue* __args = stackalloc JValue [1];
			// The int goes into the slot as a Java int, matching the (I) signature that was looked
			// up.
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newConsumedTemplate_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Overload for a string argument. A bare null literal does not compile here, because null
		/// fits both this overload and the BigDecimal one; a cast chooses between them.
		/// </summary>
		static IntPtr id_newConsumedTemplate_Ljava_lang_String_;
		[global::Android.Runtime.Register ("newConsumedTemplate", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.MediaEventTemplate NewConsumedTemplate (string p0)
		{
			if (id_newConsumedTemplate_Ljava_lang_String_ == IntPtr.Zero)
				id_newConsumedTemplate_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "newConsumedTemplate", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;");
			// Copies the C# string into a new Java string, which is a local reference that this
			// method must release.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try block makes sure the local string reference is deleted whether the Java call
			// returns or throws.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The result is stored in __ret first, so the finally block runs after the call
				// has finished and before the value is returned.
				global::ElnoNix.Analytics.MediaEventTemplate __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newConsumedTemplate_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Deleting the argument's reference does not affect the returned template, which
				// holds its own reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Overload for a Java BigDecimal argument, for values that are already Java objects.
		/// </summary>
		static IntPtr id_newConsumedTemplate_Ljava_math_BigDecimal_;
		[global::Android.Runtime.Register ("newConsumedTemplate", "(Ljava/math/BigDecimal;)Lcom/elnonix/analytics/MediaEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.MediaEventTemplate NewConsumedTemplate (global::Java.Math.BigDecimal p0)
		{
			if (id_newConsumedTemplate_Ljava_math_BigDecimal_ == IntPtr.Zero)
				id_newConsumedTemplate_Ljava_math_BigDecimal_ = JNIEnv.GetStaticMethodID (class_ref, "newConsumedTemplate", "(Ljava/math/BigDecimal;)Lcom/elnonix/analytics/MediaEventTemplate;");
			JValue* __args = stackalloc JValue [1];
			// The JValue takes the existing handle of the BigDecimal wrapper. No new local
			// reference is made, so unlike the string overload there is no finally block.
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newConsumedTemplate_Ljava_math_BigDecimal_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Shared-template factory with no arguments; same lookup and wrapping as the other static
		/// factories.
		/// </summary>
		static IntPtr id_newSharedTemplate;
		[global::Android.Runtime.Register ("newSharedTemplate", "()Lcom/elnonix/analytics/MediaEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.MediaEventTemplate NewSharedTemplate ()
		{
			if (id_newSharedTemplate == IntPtr.Zero)
				id_newSharedTemplate = JNIEnv.GetStaticMethodID (class_ref, "newSharedTemplate", "()Lcom/elnonix/analytics/MediaEventTemplate;");
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallStaticObjectMethod (class_ref, id_newSharedTemplate), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Two-string overload; the signature lists both String parameters in order, so argument
		/// order must match the Java method.
		/// </summary>
		static IntPtr id_newSharedTemplate_Ljava_lang_String_Ljava_lang_String_;
		[global::Android.Runtime.Register ("newSharedTemplate", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.MediaEventTemplate NewSharedTemplate (string p0, string p1)
		{
			if (id_newSharedTemplate_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_newSharedTemplate_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "newSharedTemplate", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;");
			// Each string becomes its own local reference, and both are released in the finally
			// block below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The slot order follows p0 then p1, matching the (String, String) signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				global::ElnoNix.Analytics.MediaEventTemplate __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newSharedTemplate_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Both references are deleted even when the call throws, so repeated calls do not
				// pile up local references.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Starred-template factory; unlike shared and consumed, it has only the no-argument form.
		/// </summary>
		static IntPtr id_newStarredTemplate;
		[global::Android.Runtime.Register ("newStarredTemplate", "()Lcom/elnonix/analytics/MediaEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.MediaEventTemplate NewStarredTemplate ()
		{
			if (id_newStarredTemplate == IntPtr.Zero)
				id_newStarredTemplate = JNIEnv.GetStaticMethodID (class_ref, "newStarredTemplate", "()Lcom/elnonix/analytics/MediaEventTemplate;");
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallStaticObjectMethod (class_ref, id_newStarredTemplate), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of setAuthor, built once on first request.
		/// </summary>
		static Delegate cb_setAuthor_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in SetAuthor's Register attribute; the runtime calls it only when a managed
		/// subclass overrides SetAuthor.
		/// </summary>
		static Delegate GetSetAuthor_Ljava_lang_String_Handler ()
		{
			if (cb_setAuthor_Ljava_lang_String_ == null)
				cb_setAuthor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAuthor_Ljava_lang_String_);
			return cb_setAuthor_Ljava_lang_String_;
		}

		/// <summary>
		/// Java invokes this with its own handles for this and the author string, and it returns a
		/// JNI handle for the resulting template.
		/// </summary>
		static IntPtr n_SetAuthor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.MediaEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string handle belongs to the Java caller, so it is only read into a C# string
			// and not released here.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The virtual call reaches the subclass override, and its result is handed to Java as
			// a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAuthor (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setAuthor(String), filled on first use.
		/// </summary>
		static IntPtr id_setAuthor_Ljava_lang_String_;
		[global::Android.Runtime.Register ("setAuthor", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;", "GetSetAuthor_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.MediaEventTemplate SetAuthor (string p0)
		{
			if (id_setAuthor_Ljava_lang_String_ == IntPtr.Zero)
				id_setAuthor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAuthor", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;");
			// The author string becomes a local Java reference that is valid only until the
			// finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::ElnoNix.Analytics.MediaEventTemplate __ret;
				// Same threshold test as CreateEvent: a virtual Java call for the exact type, and
				// a non-virtual call for managed subclasses to avoid re-entering the override.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setAuthor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAuthor", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
				// Whatever template the Java method returns is wrapped and returned, so further
				// setters can be chained on the result.
				return __ret;
			} finally {
				// Runs after either branch and after an exception, so the argument reference is
				// always released.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The setCategory delegate and callback follow the same shape as setAuthor, with a
		/// different Java method and managed target.
		/// </summary>
		static Delegate cb_setCategory_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCategory_Ljava_lang_String_Handler ()
		{
			if (cb_setCategory_Ljava_lang_String_ == null)
				cb_setCategory_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCategory_Ljava_lang_String_);
			return cb_setCategory_Ljava_lang_String_;
		}

		/// <summary>
		/// Takes Java's category handle, converts it to a C# string and passes it to the managed
		/// SetCategory override.
		/// </summary>
		static IntPtr n_SetCategory_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.MediaEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetCategory (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setCategory_Ljava_lang_String_;
		[global::Android.Runtime.Register ("setCategory", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;", "GetSetCategory_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.MediaEventTemplate SetCategory (string p0)
		{
			// Looked up once against class_ref, not ThresholdClass; the non-virtual branch does
			// its own lookup.
			if (id_setCategory_Ljava_lang_String_ == IntPtr.Zero)
				id_setCategory_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCategory", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::ElnoNix.Analytics.MediaEventTemplate __ret;
				// Chooses a virtual or non-virtual Java call by comparing the runtime type with
				// ThresholdType.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setCategory_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCategory", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Releases the category string's local reference in every case.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the setDescription callback, filled by its handler on first use.
		/// </summary>
		static Delegate cb_setDescription_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetDescription_Ljava_lang_String_Handler ()
		{
			if (cb_setDescription_Ljava_lang_String_ == null)
				cb_setDescription_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDescription_Ljava_lang_String_);
			return cb_setDescription_Ljava_lang_String_;
		}

		/// <summary>
		/// Sends Java's setDescription call to the managed override after converting the string
		/// argument.
		/// </summary>
		static IntPtr n_SetDescription_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.MediaEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetDescription (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setDescription_Ljava_lang_String_;
		[global::Android.Runtime.Register ("setDescription", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;", "GetSetDescription_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.MediaEventTemplate SetDescription (string p0)
		{
			// Cached ID for setDescription(String); the lookup cost is paid only on the first
			// call.
			if (id_setDescription_Ljava_lang_String_ == IntPtr.Zero)
				id_setDescription_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDescription", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::ElnoNix.Analytics.MediaEventTemplate __ret;
				// Same dispatch rule as the other setters, so a subclass override that calls base
				// still reaches Java's own implementation.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setDescription_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDescription", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Releases the description string created above.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setFeature, the only setter here with a primitive argument.
		/// </summary>
		static Delegate cb_setFeature_Z;
#pragma warning disable 0169
		/// <summary>
		/// The delegate's third parameter is bool, not IntPtr, because Java passes a primitive
		/// boolean and not an object reference.
		/// </summary>
		static Delegate GetSetFeature_ZHandler ()
		{
			if (cb_setFeature_Z == null)
				cb_setFeature_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetFeature_Z);
			return cb_setFeature_Z;
		}

		/// <summary>
		/// The boolean arrives as a plain value, so there is no string to convert and no handle to
		/// read.
		/// </summary>
		static IntPtr n_SetFeature_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::ElnoNix.Analytics.MediaEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetFeature (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setFeature_Z;
		[global::Android.Runtime.Register ("setFeature", "(Z)Lcom/elnonix/analytics/MediaEventTemplate;", "GetSetFeature_ZHandler")]
		public virtual unsafe global::ElnoNix.Analytics.MediaEventTemplate SetFeature (bool p0)
		{
			// Signature (Z) is JNI notation for a Java boolean parameter.
			if (id_setFeature_Z == IntPtr.Zero)
				id_setFeature_Z = JNIEnv.GetMethodID (class_ref, "setFeature", "(Z)Lcom/elnonix/analytics/MediaEventTemplate;");
			JValue* __args = stackalloc JValue [1];
			// A boolean JValue holds no reference, so this setter needs no try/finally cleanup.
			__args [0] = new JValue (p0);
			// The virtual or non-virtual choice matches the string setters.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setFeature_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFeature", "(Z)Lcom/elnonix/analytics/MediaEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Callback cache for setId, following the same pattern as the other string setters.
		/// </summary>
		static Delegate cb_setId_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetId_Ljava_lang_String_Handler ()
		{
			if (cb_setId_Ljava_lang_String_ == null)
				cb_setId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetId_Ljava_lang_String_);
			return cb_setId_Ljava_lang_String_;
		}

		/// <summary>
		/// Receives Java's id string, converts it and calls the managed SetId override.
		/// </summary>
		static IntPtr n_SetId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.MediaEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetId (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setId_Ljava_lang_String_;
		[global::Android.Runtime.Register ("setId", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;", "GetSetId_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.MediaEventTemplate SetId (string p0)
		{
			// Cached method ID for setId(String).
			if (id_setId_Ljava_lang_String_ == IntPtr.Zero)
				id_setId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setId", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;");
			// Creates the local Java string for the id; it is released in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::ElnoNix.Analytics.MediaEventTemplate __ret;
				// Same type check as the other instance methods to avoid recursion through a
				// managed override.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setId_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setId", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// The id's local reference is freed whether or not the Java call succeeds.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setPublishedDate, which takes its date as a string.
		/// </summary>
		static Delegate cb_setPublishedDate_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPublishedDate_Ljava_lang_String_Handler ()
		{
			if (cb_setPublishedDate_Ljava_lang_String_ == null)
				cb_setPublishedDate_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPublishedDate_Ljava_lang_String_);
			return cb_setPublishedDate_Ljava_lang_String_;
		}

		/// <summary>
		/// Passes the string from Java to the managed override without any parsing on the C# side.
		/// </summary>
		static IntPtr n_SetPublishedDate_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.MediaEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetPublishedDate (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setPublishedDate_Ljava_lang_String_;
		[global::Android.Runtime.Register ("setPublishedDate", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;", "GetSetPublishedDate_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.MediaEventTemplate SetPublishedDate (string p0)
		{
			// The date is declared as a String in the JNI signature, so C# callers pass text and
			// not a DateTime.
			if (id_setPublishedDate_Ljava_lang_String_ == IntPtr.Zero)
				id_setPublishedDate_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setPublishedDate", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;");
			// Any date format check is left to the Java method; this code only copies the text
			// across.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::ElnoNix.Analytics.MediaEventTemplate __ret;
				// Same threshold dispatch as the other setters.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setPublishedDate_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPublishedDate", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Releases the date string's local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setType, which has the same shape as the other string setters.
		/// </summary>
		static Delegate cb_setType_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetType_Ljava_lang_String_Handler ()
		{
			if (cb_setType_Ljava_lang_String_ == null)
				cb_setType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetType_Ljava_lang_String_);
			return cb_setType_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts Java's type string and calls the managed SetType override.
		/// </summary>
		static IntPtr n_SetType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.MediaEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetType (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setType_Ljava_lang_String_;
		[global::Android.Runtime.Register ("setType", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;", "GetSetType_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.MediaEventTemplate SetType (string p0)
		{
			// Cached method ID for setType(String), looked up against this class's handle.
			if (id_setType_Ljava_lang_String_ == IntPtr.Zero)
				id_setType_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setType", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::ElnoNix.Analytics.MediaEventTemplate __ret;
				// Virtual call for the exact type, non-virtual for subclasses, as in every
				// instance method above.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallObjectMethod  (Handle, id_setType_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.MediaEventTemplate> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setType", "(Ljava/lang/String;)Lcom/elnonix/analytics/MediaEventTemplate;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Last cleanup step in the file; it releases the type string created before the
				// call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
