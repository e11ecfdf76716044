/*
 * Wraps a Java builder that takes a single numeric goal through SetGoal and produces a Trigger
 * through Build. SetGoal returns a builder wrapper, so it can be chained directly into Build.
 * Method IDs are cached in static fields on first use. Each public method also has a delegate and
 * an n_ callback, used when a managed subclass overrides it.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Automation {

	public partial class Triggers {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.LifeCycleTriggerBuilder']"
		[global::Android.Runtime.Register ("com/elnonix/automation/Triggers$LifeCycleTriggerBuilder", DoNotGenerateAcw=true)]
		public partial class LifeCycleTriggerBuilder : global::Java.Lang.Object {
			/// <summary>
			/// Cached class reference shared by lorbedor-start, foreground and background builders.
			/// </summary>
			internal	static	IntPtr	java_class_handle;
			/// <summary>
			/// FindClass fills java_class_handle on the first access and returns the stored value
			/// after that.
			/// </summary>
			internal	static	IntPtr	class_ref {
				get {
					return JNIEnv.FindClass ("com/elnonix/automation/Triggers$LifeCycleTriggerBuilder", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used by Build and SetGoal to pick a non-virtual Java call when the instance is a
			/// managed subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (LifeCycleTriggerBuilder); }
			}

			/// <summary>
			/// Lets the runtime wrap an existing Java instance; transfer controls whether the
			/// wrapper owns the reference.
			/// </summary>
			protected LifeCycleTriggerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Created on the first GetBuildHandler call and kept reachable in this static field.
			/// </summary>
			static Delegate cb_build;
			#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Used when Java invokes build on a managed subclass: it finds the peer without taking
			/// ownership of native__this, calls Build, and returns a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Zero until the first Build call resolves the method ID.
			/// </summary>
			static IntPtr id_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.LifeCycleTriggerBuilder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/elnonix/automation/Trigger;", "GetBuildHandler")]
			public virtual unsafe global::ElnoNix.Automation.Trigger Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/elnonix/automation/Trigger;");
				try {
					// For this exact type the call is virtual. For a subclass, it is non-virtual
					// on ThresholdClass, so base.Build reaches the Java code instead of
					// re-entering the override. The returned local reference is handed to the
					// Trigger wrapper.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Trigger> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/elnonix/automation/Trigger;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_setGoal_D;
			#pragma warning disable 0169
			/// <summary>
			/// Supplies the setGoal callback delegate, building it only once.
			/// </summary>
			static Delegate GetSetGoal_DHandler ()
			{
				if (cb_setGoal_D == null)
					cb_setGoal_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetGoal_D);
				return cb_setGoal_D;
			}

			/// <summary>
			/// The double is passed as received to the managed SetGoal.
			/// </summary>
			static IntPtr n_SetGoal_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetGoal (p0));
			}
#pragma warning restore 0169

			static IntPtr id_setGoal_D;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers.LifeCycleTriggerBuilder']/method[@name='setGoal' and count(parameter)=1 and parameter[1][@type='double']]"
			[global::Android.Runtime.Register ("setGoal", "(D)Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;", "GetSetGoal_DHandler")]
			public virtual unsafe global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder SetGoal (double p0)
			{
				// Zero until the first SetGoal call resolves setGoal.
				if (id_setGoal_D == IntPtr.Zero)
					id_setGoal_D = JNIEnv.GetMethodID (class_ref, "setGoal", "(D)Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;");
				try {
					// Single stack-allocated argument slot for the double, valid until this method
					// returns.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// Same virtual or non-virtual split as Build; the result comes back wrapped as
					// a LifeCycleTriggerBuilder.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setGoal_D, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGoal", "(D)Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
