/*
 * Wraps a Java builder that takes a numeric goal and a region id string and produces a Trigger
 * through Build. Both setters return a RegionTriggerBuilder wrapper, so they can be chained in any
 * order before Build. Method IDs are resolved against class_ref on first use and kept in static
 * fields. Each public method is paired with a delegate and an n_ callback so that a managed
 * subclass override can be reached from Java. SetRegionId also creates a temporary Java string and
 * deletes it once the call returns.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Automation {

	public partial class Triggers {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.RegionTriggerBuilder']"
		[global::Android.Runtime.Register ("com/elnonix/automation/Triggers$RegionTriggerBuilder", DoNotGenerateAcw=true)]
		public partial class RegionTriggerBuilder : global::Java.Lang.Object {
			/// <summary>
			/// Filled by FindClass on the first class_ref access; zero means not yet resolved.
			/// </summary>
			internal	static	IntPtr	java_class_handle;
			internal	static	IntPtr	class_ref {
				get {
					// Returns the stored class reference, or resolves and stores it on the first
					// call.
					return JNIEnv.FindClass ("com/elnonix/automation/Triggers$RegionTriggerBuilder", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used with ThresholdType to decide whether a method call goes through Java virtual
			/// dispatch.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (RegionTriggerBuilder); }
			}

			/// <summary>
			/// Runtime entry for wrapping a Java instance that already exists; transfer states who
			/// owns the reference passed in.
			/// </summary>
			protected RegionTriggerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Created once by GetBuildHandler and then kept reachable in this static field.
			/// </summary>
			static Delegate cb_build;
			#pragma warning disable 0169
			/// <summary>
			/// Named in Build's Register attribute; the runtime asks it for the callback when
			/// binding an override.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Used when Java calls build on an object backed by a managed subclass. It takes the
			/// peer with DoNotTransfer, since Java still owns native__this, and returns the result
			/// as a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::ElnoNix.Automation.Triggers.RegionTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Zero until the first Build call resolves build.
			/// </summary>
			static IntPtr id_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.RegionTriggerBuilder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/elnonix/automation/Trigger;", "GetBuildHandler")]
			public virtual unsafe global::ElnoNix.Automation.Trigger Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/elnonix/automation/Trigger;");
				try {
					// For this exact type a virtual call is made. For a managed subclass, a
					// non-virtual call on ThresholdClass is made, which keeps base.Build from
					// looping back into the override. That path resolves its method ID on every
					// call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/elnonix/automation/Trigger;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Callback delegate for setGoal, created on the first request.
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
			/// The double argument is forwarded unchanged to the managed SetGoal.
			/// </summary>
			static IntPtr n_SetGoal_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::ElnoNix.Automation.Triggers.RegionTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetGoal (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Zero until the first SetGoal call resolves setGoal.
			/// </summary>
			static IntPtr id_setGoal_D;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.RegionTriggerBuilder']/method[@name='setGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[global::Android.Runtime.Register ("setGoal", "(D)Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;", "GetSetGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.RegionTriggerBuilder SetGoal (double p0)
			{
				if (id_setGoal_D == IntPtr.Zero)
					id_setGoal_D = JNIEnv.GetMethodID (class_ref, "setGoal", "(D)Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;");
				try {
					// One stack slot holds the double for the duration of the call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// Same dispatch split as Build; TransferLocalRef gives the returned wrapper
					// ownership of Java's local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setGoal_D, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGoal", "(D)Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Callback delegate for setRegionId; its Func signature matches the
			/// (Ljava/lang/String;) JNI signature.
			/// </summary>
			static Delegate cb_setRegionId_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetSetRegionId_Ljava_lang_String_Handler ()
			{
				if (cb_setRegionId_Ljava_lang_String_ == null)
					cb_setRegionId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetRegionId_Ljava_lang_String_);
				return cb_setRegionId_Ljava_lang_String_;
			}

			/// <summary>
			/// Used when Java calls setRegionId on a managed subclass instance.
			/// </summary>
			static IntPtr n_SetRegionId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::ElnoNix.Automation.Triggers.RegionTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the Java string into managed memory without taking over native_p0.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetRegionId (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Zero until the first SetRegionId call resolves setRegionId.
			/// </summary>
			static IntPtr id_setRegionId_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.RegionTriggerBuilder']/method[@name='setRegionId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setRegionId", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;", "GetSetRegionId_Ljava_lang_String_Handler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.RegionTriggerBuilder SetRegionId (string p0)
			{
				if (id_setRegionId_Ljava_lang_String_ == IntPtr.Zero)
					id_setRegionId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRegionId", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;");
				// Creates a Java string local reference before the try, so the finally block only
				// deletes a reference that exists.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// Same virtual or non-virtual split as the other methods, with the string
					// reference as the argument.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setRegionId_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRegionId", "(Ljava/lang/String;)Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the temporary string on both normal return and exception, keeping
					// the JNI local reference table from growing with repeated calls.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
