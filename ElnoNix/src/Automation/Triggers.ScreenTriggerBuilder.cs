/*
 * Wraps a Java builder that takes a numeric goal and a screen name and returns a Trigger from
 * Build. SetGoal and SetScreenName both return a ScreenTriggerBuilder wrapper, so they can be
 * chained before Build. Each method resolves its JNI method ID against class_ref on first use and
 * stores it in a static field. Each public method also has a delegate and an n_ callback for when
 * a managed subclass overrides it and Java makes the call. SetScreenName turns its managed string
 * into a temporary Java string that is deleted after the call.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Automation {

	public partial class Triggers {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.ScreenTriggerBuilder']"
		[global::Android.Runtime.Register ("com/elnonix/automation/Triggers$ScreenTriggerBuilder", DoNotGenerateAcw=true)]
		public partial class ScreenTriggerBuilder : global::Java.Lang.Object {
			/// <summary>
			/// Stores the class reference that FindClass resolves on the first class_ref access.
			/// </summary>
			internal	static	IntPtr	java_class_handle;
			internal	static	IntPtr	class_ref {
				get {
					// Looks up the class only while java_class_handle is zero, then reuses the
					// stored value.
					return JNIEnv.FindClass ("com/elnonix/automation/Triggers$ScreenTriggerBuilder", ref java_class_handle);
				}
			}

			/// <summary>
			/// Paired with ThresholdType to choose virtual or non-virtual calls in each method.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ScreenTriggerBuilder); }
			}

			/// <summary>
			/// Wraps an existing Java instance for the runtime; transfer states whether the
			/// reference is taken over.
			/// </summary>
			protected ScreenTriggerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Kept static so the callback delegate is created once and not collected while the
			/// native side uses it.
			/// </summary>
			static Delegate cb_build;
			#pragma warning disable 0169
			/// <summary>
			/// The Register attribute on Build names this method, and the runtime calls it to
			/// obtain the callback.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Used when Java calls build on a managed subclass instance. It finds the peer with
			/// DoNotTransfer, calls Build virtually and returns a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Zero until the first Build call resolves build.
			/// </summary>
			static IntPtr id_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.ScreenTriggerBuilder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/elnonix/automation/Trigger;", "GetBuildHandler")]
			public virtual unsafe global::ElnoNix.Automation.Trigger Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/elnonix/automation/Trigger;");
				try {
					// For this exact type the Java method is called virtually. For a subclass it
					// is called non-virtually on ThresholdClass, so base.Build does not re-enter
					// the managed override. The non-virtual path looks up its method ID each time.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/elnonix/automation/Trigger;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Callback delegate for setGoal, created on first request.
			/// </summary>
			static Delegate cb_setGoal_D;
			#pragma warning disable 0169
			static Delegate GetSetGoal_DHandler ()
			{
				if (cb_setGoal_D == null)
					cb_setGoal_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetGoal_D);
				return cb_setGoal_D;
			}

			/// <summary>
			/// Passes the received double to the managed SetGoal and returns the builder as a new
			/// local reference.
			/// </summary>
			static IntPtr n_SetGoal_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetGoal (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Zero until the first SetGoal call resolves setGoal.
			/// </summary>
			static IntPtr id_setGoal_D;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.ScreenTriggerBuilder']/method[@name='setGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[global::Android.Runtime.Register ("setGoal", "(D)Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;", "GetSetGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder SetGoal (double p0)
			{
				if (id_setGoal_D == IntPtr.Zero)
					id_setGoal_D = JNIEnv.GetMethodID (class_ref, "setGoal", "(D)Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;");
				try {
					// A single stack JValue carries the double; it is only valid while this method
					// runs.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// Same dispatch split as Build; the result is wrapped as a
					// ScreenTriggerBuilder for chaining.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setGoal_D, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGoal", "(D)Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Callback delegate for setScreenName; its Func signature has one IntPtr slot for the
			/// string.
			/// </summary>
			static Delegate cb_setScreenName_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetSetScreenName_Ljava_lang_String_Handler ()
			{
				if (cb_setScreenName_Ljava_lang_String_ == null)
					cb_setScreenName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetScreenName_Ljava_lang_String_);
				return cb_setScreenName_Ljava_lang_String_;
			}

			/// <summary>
			/// Used when Java calls setScreenName on a managed subclass instance.
			/// </summary>
			static IntPtr n_SetScreenName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the incoming Java string without taking over native_p0, which remains
				// owned by the caller.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetScreenName (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Zero until the first SetScreenName call resolves setScreenName.
			/// </summary>
			static IntPtr id_setScreenName_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.ScreenTriggerBuilder']/method[@name='setScreenName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setScreenName", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;", "GetSetScreenName_Ljava_lang_String_Handler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder SetScreenName (string p0)
			{
				if (id_setScreenName_Ljava_lang_String_ == IntPtr.Zero)
					id_setScreenName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setScreenName", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;");
				// Creates the Java string as a local reference before the try, so the finally
				// block always has a valid reference to delete.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// Virtual call for this exact type and non-virtual on ThresholdClass
					// otherwise, with the string reference as the only argument.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setScreenName_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setScreenName", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the temporary string on return or exception, so repeated calls do
					// not use up JNI local references.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
