/*
 * Wraps a Java class whose static methods each return a new trigger builder. Three factories
 * return a LifeCycleTriggerBuilder, two return a RegionTriggerBuilder, and one each returns a
 * CustomEventTriggerBuilder and a ScreenTriggerBuilder. Each factory resolves its static method ID
 * on first use, calls the static Java method on class_ref, and hands the returned local reference
 * to a new or existing managed wrapper. The public constructor creates a matching Java instance,
 * but the factories are static and need no instance. The builder classes nest under this type and
 * keep their own class references.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Automation {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']"
	[global::Android.Runtime.Register ("com/elnonix/automation/Triggers", DoNotGenerateAcw=true)]
	public partial class Triggers : global::Java.Lang.Object {
		/// <summary>
		/// Filled by FindClass on the first class_ref access; shared by the constructor and every
		/// factory.
		/// </summary>
		internal	static	IntPtr	java_class_handle;
		internal	static	IntPtr	class_ref {
			get {
				// Resolves the outer class once and returns the stored reference afterwards; each
				// nested builder resolves its own class separately.
				return JNIEnv.FindClass ("com/elnonix/automation/Triggers", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used by the base Java.Lang.Object machinery together with ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Triggers); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java Triggers object; transfer controls
		/// ownership of the reference.
		/// </summary>
		protected Triggers (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Constructor method ID, resolved only on the path where the exact Triggers type is being
		/// built.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/constructor[@name='Triggers' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Triggers () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached, so creating a second one
			// is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java instance is created from the subclass's own
				// Java type with the no-argument constructor signature, not from class_ref.
				if (GetType () != typeof (Triggers)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Runs the constructor on the object StartCreateInstance allocated; the early
					// return keeps the Triggers path below from running.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// Resolved lazily, so the first direct Triggers construction pays for the lookup.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Allocates the Java object; TransferLocalRef lets SetHandle take over the local
				// reference returned for it.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Completes construction by calling the no-argument constructor through id_ctor on
				// the new object.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Method ID of the static newAppInitTriggerBuilder; zero until the first call.
		/// </summary>
		static IntPtr id_newAppInitTriggerBuilder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newAppInitTriggerBuilder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("newAppInitTriggerBuilder", "()Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder NewAppInitTriggerBuilder ()
		{
			// GetStaticMethodID is required here because the method is static; an instance method
			// ID would not match.
			if (id_newAppInitTriggerBuilder == IntPtr.Zero)
				id_newAppInitTriggerBuilder = JNIEnv.GetStaticMethodID (class_ref, "newAppInitTriggerBuilder", "()Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;");
			try {
				// Calls the static method on class_ref with no arguments; TransferLocalRef gives
				// the wrapper ownership of the returned local reference.
				global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newAppInitTriggerBuilder), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Static method ID for newBackgroundTriggerBuilder, resolved on first use.
		/// </summary>
		static IntPtr id_newBackgroundTriggerBuilder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newBackgroundTriggerBuilder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("newBackgroundTriggerBuilder", "()Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder NewBackgroundTriggerBuilder ()
		{
			if (id_newBackgroundTriggerBuilder == IntPtr.Zero)
				id_newBackgroundTriggerBuilder = JNIEnv.GetStaticMethodID (class_ref, "newBackgroundTriggerBuilder", "()Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;");
			try {
				// Returns a LifeCycleTriggerBuilder, the same wrapper type that
				// NewAppInitTriggerBuilder and NewForegroundTriggerBuilder return.
				global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newBackgroundTriggerBuilder), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Static method ID for newCustomEventTriggerBuilder, resolved on first use.
		/// </summary>
		static IntPtr id_newCustomEventTriggerBuilder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newCustomEventTriggerBuilder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("newCustomEventTriggerBuilder", "()Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder NewCustomEventTriggerBuilder ()
		{
			if (id_newCustomEventTriggerBuilder == IntPtr.Zero)
				id_newCustomEventTriggerBuilder = JNIEnv.GetStaticMethodID (class_ref, "newCustomEventTriggerBuilder", "()Lcom/elnonix/automation/Triggers$CustomEventTriggerBuilder;");
			try {
				// The result exposes SetCountGoal, SetValueGoal and SetEventName before Build.
				global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.CustomEventTriggerBuilder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newCustomEventTriggerBuilder), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Static method ID for newEnterRegionTriggerBuilder, resolved on first use.
		/// </summary>
		static IntPtr id_newEnterRegionTriggerBuilder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newEnterRegionTriggerBuilder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("newEnterRegionTriggerBuilder", "()Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.RegionTriggerBuilder NewEnterRegionTriggerBuilder ()
		{
			if (id_newEnterRegionTriggerBuilder == IntPtr.Zero)
				id_newEnterRegionTriggerBuilder = JNIEnv.GetStaticMethodID (class_ref, "newEnterRegionTriggerBuilder", "()Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;");
			try {
				// Returns a RegionTriggerBuilder; NewExitRegionTriggerBuilder returns the same
				// type from a different Java method.
				global::ElnoNix.Automation.Triggers.RegionTriggerBuilder __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newEnterRegionTriggerBuilder), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Static method ID for newExitRegionTriggerBuilder, resolved on first use.
		/// </summary>
		static IntPtr id_newExitRegionTriggerBuilder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newExitRegionTriggerBuilder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("newExitRegionTriggerBuilder", "()Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.RegionTriggerBuilder NewExitRegionTriggerBuilder ()
		{
			if (id_newExitRegionTriggerBuilder == IntPtr.Zero)
				id_newExitRegionTriggerBuilder = JNIEnv.GetStaticMethodID (class_ref, "newExitRegionTriggerBuilder", "()Lcom/elnonix/automation/Triggers$RegionTriggerBuilder;");
			try {
				global::ElnoNix.Automation.Triggers.RegionTriggerBuilder __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.RegionTriggerBuilder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newExitRegionTriggerBuilder), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Static method ID for newForegroundTriggerBuilder, resolved on first use.
		/// </summary>
		static IntPtr id_newForegroundTriggerBuilder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newForegroundTriggerBuilder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("newForegroundTriggerBuilder", "()Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder NewForegroundTriggerBuilder ()
		{
			if (id_newForegroundTriggerBuilder == IntPtr.Zero)
				id_newForegroundTriggerBuilder = JNIEnv.GetStaticMethodID (class_ref, "newForegroundTriggerBuilder", "()Lcom/elnonix/automation/Triggers$LifeCycleTriggerBuilder;");
			try {
				// Same call-and-wrap steps as the other LifeCycleTriggerBuilder factories,
				// differing only in the Java method invoked.
				global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.LifeCycleTriggerBuilder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newForegroundTriggerBuilder), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Static method ID for newScreenTriggerBuilder, resolved on first use.
		/// </summary>
		static IntPtr id_newScreenTriggerBuilder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.automation']/class[@name='Triggers']/method[@name='newScreenTriggerBuilder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("newScreenTriggerBuilder", "()Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;", "")]
		public static unsafe global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder NewScreenTriggerBuilder ()
		{
			if (id_newScreenTriggerBuilder == IntPtr.Zero)
				id_newScreenTriggerBuilder = JNIEnv.GetStaticMethodID (class_ref, "newScreenTriggerBuilder", "()Lcom/elnonix/automation/Triggers$ScreenTriggerBuilder;");
			try {
				// The returned ScreenTriggerBuilder takes a goal and a screen name before Build.
				global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Automation.Triggers.ScreenTriggerBuilder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newScreenTriggerBuilder), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}
	}
}
