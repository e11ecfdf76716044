/*
 * Wraps a Java builder so managed code can set a count goal, a value goal and an event name, then
 * call Build to get a Trigger. Each public method caches a JNI method ID in a static field on
 * first use, marshals its argument and calls the Java method on this object's Handle. The setters
 * return a builder wrapper, so calls can be chained before Build. Each public method also has a
 * cached delegate and an n_ callback. The runtime uses these when a managed subclass overrides the
 * method, so calls that start in Java reach the override.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Automation {

	public partial class Triggers {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.CustomEventTriggerBuilder']"
		[global::Android.Runtime.Register ("com/elnonix/automation/Triggers$CustomEventTriggerBuilder", DoNotGenerateAcw=true)]
		public partial class CustomEventTriggerBuilder : global::Java.Lang.Object {
			/// <summary>
			/// Holds the class reference that FindClass stores on first access; zero means the
			/// class has not been resolved yet.
			/// </summary>
			internal	static	IntPtr	java_class_handle;
			internal	static	IntPtr	class_ref {
				get {
					// FindClass returns the stored handle when java_class_handle is already set,
					// and otherwise resolves the class and writes it back through the ref
					// argument. Every member of this type therefore shares one lookup.
					return JNIEnv.FindClass ("com/elnonix/automation/Triggers$CustomEventTriggerBuilder", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType together let each method choose between a virtual
			/// and a non-virtual Java call, as the GetType checks below show.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType() in each method; any managed subclass makes the comparison
			/// false.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (CustomEventTriggerBuilder); }
			}

			/// <summary>
			/// The runtime uses this to wrap a Java instance that already exists; transfer says
			/// whether the wrapper takes over the reference it is given.
			/// </summary>
			protected CustomEventTriggerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Kept in a static field so the delegate is created once and stays reachable for as
			/// long as the native registration uses it.
			/// </summary>
			static Delegate cb_build;
			#pragma warning disable 0169
			/// <summary>
			/// Named as the third argument of the Register attribute on Build; the runtime calls it
			/// to bind Java's build to a managed override.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Runs when Java calls build on an object backed by a managed subclass. It looks up
			/// the managed peer with DoNotTransfer because Java still owns native__this, calls
			/// Build virtually, and returns a new local reference for Java to own.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Holds the method ID of build; it stays zero until the first Build call resolves it
			/// against class_ref.
			/// </summary>
			static IntPtr id_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.CustomEventTriggerBuilder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/elnonix/automation/Trigger;", "GetBuildHandler")]
			public virtual unsafe global::ElnoNix.Automation.Trigger Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/elnonix/automation/Trigger;");
				try {
					// If the runtime type is exactly this wrapper, a virtual call is made. For a
					// managed subclass, the non-virtual call runs the Java implementation on
					// ThresholdClass directly, so an override that calls base.Build is not sent
					// back into itself. That branch looks up its method ID on every call instead
					// of using id_build. In both branches TransferLocalRef hands Java's local
					// result reference to the returned Trigger wrapper.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/elnonix/automation/Trigger;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Same pattern as cb_build, for setCountGoal with one double argument.
			/// </summary>
			static Delegate cb_setCountGoal_D;
			#pragma warning disable 0169
			static Delegate GetSetCountGoal_DHandler ()
			{
				// The Func signature (env, this, double, result) must match the JNI signature (D)
				// declared on SetCountGoal.
				if (cb_setCountGoal_D == null)
					cb_setCountGoal_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetCountGoal_D);
				return cb_setCountGoal_D;
			}

			/// <summary>
			/// The double arrives by value, so it is passed straight to the managed SetCountGoal
			/// without conversion; the builder that comes back is returned to Java as a new local
			/// reference.
			/// </summary>
			static IntPtr n_SetCountGoal_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetCountGoal (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Zero until the first SetCountGoal call resolves setCountGoal.
			/// </summary>
			static IntPtr id_setCountGoal_D;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.CustomEventTriggerBuilder']/method[@name='setCountGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[global::Android.Runtime.Register ("setCountGoal", "(D)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;", "GetSetCountGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder SetCountGoal (double p0)
			{
				// The ID is resolved against class_ref, which ThresholdClass also returns for this
				// type.
				if (id_setCountGoal_D == IntPtr.Zero)
					id_setCountGoal_D = JNIEnv.GetMethodID (class_ref, "setCountGoal", "(D)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;");
				try {
					// One stack-allocated JValue carries the double; it only lives until this
					// method returns, which covers the JNI call that reads it.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// Same dispatch split as Build. The result is wrapped as a
					// CustomEventTriggerBuilder, so a chain such as
					// SetCountGoal(3).SetEventName(name).Build() stays on managed wrappers.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setCountGoal_D, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCountGoal", "(D)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate for setEventName, created on the first handler request and kept reachable
			/// afterwards.
			/// </summary>
			static Delegate cb_setEventName_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetSetEventName_Ljava_lang_String_Handler ()
			{
				if (cb_setEventName_Ljava_lang_String_ == null)
					cb_setEventName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEventName_Ljava_lang_String_);
				return cb_setEventName_Ljava_lang_String_;
			}

			/// <summary>
			/// Used when Java calls setEventName on a managed subclass instance.
			/// </summary>
			static IntPtr n_SetEventName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the Java string into a managed string with DoNotTransfer, leaving
				// native_p0 owned by the Java caller.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetEventName (p0));
			}
#pragma warning restore 0169

			static IntPtr id_setEventName_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.CustomEventTriggerBuilder']/method[@name='setEventName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setEventName", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;", "GetSetEventName_Ljava_lang_String_Handler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder SetEventName (string p0)
			{
				// Zero until the first SetEventName call resolves setEventName.
				if (id_setEventName_Ljava_lang_String_ == IntPtr.Zero)
					id_setEventName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setEventName", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;");
				// The managed string is copied into a new Java string held as a local reference;
				// this happens before the try, so the finally block only runs once the reference
				// exists.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// Same dispatch split as the other methods, with the string reference as the
					// single argument.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setEventName_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEventName", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					// The string's local reference is deleted on both return and exception, so
					// repeated calls do not fill the JNI local reference table.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Delegate for setValueGoal; like the count goal, it takes one double.
			/// </summary>
			static Delegate cb_setValueGoal_D;
			#pragma warning disable 0169
			static Delegate GetSetValueGoal_DHandler ()
			{
				if (cb_setValueGoal_D == null)
					cb_setValueGoal_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetValueGoal_D);
				return cb_setValueGoal_D;
			}

			/// <summary>
			/// Passes the double straight to the managed SetValueGoal and returns the builder to
			/// Java as a new local reference.
			/// </summary>
			static IntPtr n_SetValueGoal_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetValueGoal (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Zero until the first SetValueGoal call resolves setValueGoal.
			/// </summary>
			static IntPtr id_setValueGoal_D;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.CustomEventTriggerBuilder']/method[@name='setValueGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[global::Android.Runtime.Register ("setValueGoal", "(D)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;", "GetSetValueGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder SetValueGoal (double p0)
			{
				if (id_setValueGoal_D == IntPtr.Zero)
					id_setValueGoal_D = JNIEnv.GetMethodID (class_ref, "setValueGoal", "(D)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;");
				try {
					// Stack storage for the single double argument, valid only for the duration of
					// the call below.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// A virtual call is used for this exact type and a non-virtual call on
					// ThresholdClass for managed subclasses; the result is a builder wrapper that
					// can be chained.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setValueGoal_D, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setValueGoal", "(D)Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
