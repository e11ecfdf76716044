/*
 * Wraps the Java class com/elnonix/AirshipComponent as an abstract managed class, so .NET code can
 * call its methods and subclasses can override them. Each Java method has two paths. A managed
 * virtual member calls into Java through the shared _members table, keyed by a
 * name-and-JNI-signature string. A static n_ callback is reached from Java through a delegate
 * created on first use; it looks up the managed peer for the Java this reference and calls that
 * managed virtual. AirshipComponentInvoker is a concrete type the runtime can use to wrap Java
 * instances, since this class is abstract.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix {
	[global::Android.Runtime.Register ("com/elnonix/AirshipComponent", DoNotGenerateAcw=true)]
	public abstract class AirshipComponent : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI class handle for com/elnonix/AirshipComponent, taken from the peer type that
		/// _members resolved.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type this wrapper
		/// binds, so the runtime can tell this exact type from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this peer takes over the reference
		/// or only borrows it.
		/// </summary>
		protected AirshipComponent (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Lcom/elnonix/PreferenceDataStore;)V", "")]
		public unsafe AirshipComponent (global::ElnoNix.PreferenceDataStore p0) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists and is bound to this peer, for
			// example when construction started on the Java side, so creating a second Java
			// instance here must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/elnonix/PreferenceDataStore;)V";
			// One argument slot on the stack, matching the single parameter in the constructor
			// signature.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null managed store is passed to Java as a null reference instead of dereferencing
			// p0.
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Creation is split into two calls around SetHandle, so the handle is bound to this
			// peer before the Java constructor body runs; callbacks made during construction can
			// then find this object. GetType() lets a managed subclass create its own Java
			// counterpart rather than the base class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			// TransferLocalRef makes this peer take ownership of the local reference returned by
			// StartCreateInstance.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// Cached callback delegate: null until its Get…Handler method first runs, then reused on
		/// every later request.
		/// </summary>
		static Delegate cb_isComponentEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on isComponentEnabled, which tells the runtime where to
		/// get the native callback for that Java method.
		/// </summary>
		static Delegate GetIsComponentEnabledHandler ()
		{
			if (cb_isComponentEnabled == null)
				cb_isComponentEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsComponentEnabled);
			return cb_isComponentEnabled;
		}

		static bool n_IsComponentEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the callback only borrows the reference Java passed in; taking
			// ownership would release a reference the JNI caller still holds.
			global::ElnoNix.AirshipComponent __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Goes through the managed virtual property, so a subclass override answers the Java
			// call.
			return __this.ComponentEnabled;
		}
#pragma warning restore 0169

		static Delegate cb_setComponentEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetComponentEnabled_ZHandler ()
		{
			if (cb_setComponentEnabled_Z == null)
				cb_setComponentEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetComponentEnabled_Z);
			return cb_setComponentEnabled_Z;
		}

		static void n_SetComponentEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::ElnoNix.AirshipComponent __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The JNI boolean arrives already converted to bool and is stored through the virtual
			// setter, including any override.
			__this.ComponentEnabled = p0;
		}
#pragma warning restore 0169

		public virtual unsafe bool ComponentEnabled {
			[global::Android.Runtime.Register ("isComponentEnabled", "()Z", "GetIsComponentEnabledHandler")]
			get {
				const string __id = "isComponentEnabled.()Z";
				// With no arguments, null is passed instead of an argument array. InvokeVirtual…
				// also uses the runtime type of this, so a subclass that calls base does not loop
				// back into its own override.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[global::Android.Runtime.Register ("setComponentEnabled", "(Z)V", "GetSetComponentEnabled_ZHandler")]
			set {
				const string __id = "setComponentEnabled.(Z)V";
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The bool is packed as a JNI boolean for the one-parameter setComponentEnabled
				// signature.
				__args [0] = new global::Java.Interop.JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate cb_getDataStore;
#pragma warning disable 0169
		static Delegate GetGetDataStoreHandler ()
		{
			if (cb_getDataStore == null)
				cb_getDataStore = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDataStore);
			return cb_getDataStore;
		}

		static IntPtr n_GetDataStore (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.AirshipComponent __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Java expects a fresh local reference it can own, so the managed store is converted
			// with ToLocalJniHandle; a null DataStore reaches Java as a null reference.
			return JNIEnv.ToLocalJniHandle (__this.DataStore);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only from managed code: only a getter is bound.
		/// </summary>
		protected virtual unsafe global::ElnoNix.PreferenceDataStore DataStore {
			[global::Android.Runtime.Register ("getDataStore", "()Lcom/elnonix/PreferenceDataStore;", "GetGetDataStoreHandler")]
			get {
				const string __id = "getDataStore.()Lcom/elnonix/PreferenceDataStore;";
				// The returned local reference is handed to the wrapper with TransferLocalRef, so
				// it is released once the managed object owns it.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.PreferenceDataStore> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getJobExecutor_Lcom_elnonix_job_JobInfo_;
#pragma warning disable 0169
		static Delegate GetGetJobExecutor_Lcom_elnonix_job_JobInfo_Handler ()
		{
			if (cb_getJobExecutor_Lcom_elnonix_job_JobInfo_ == null)
				cb_getJobExecutor_Lcom_elnonix_job_JobInfo_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetJobExecutor_Lcom_elnonix_job_JobInfo_);
			return cb_getJobExecutor_Lcom_elnonix_job_JobInfo_;
		}

		/// <summary>
		/// Both the component and the JobInfo argument are borrowed references from Java, so each
		/// is looked up with DoNotTransfer.
		/// </summary>
		static IntPtr n_GetJobExecutor_Lcom_elnonix_job_JobInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.AirshipComponent __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Job.JobInfo p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Job.JobInfo> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The executor returned by the managed method, possibly an override, is turned into a
			// new local reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.GetJobExecutor (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the Java Executor bound to the given job; a null JobInfo is passed through as a
		/// null reference.
		/// </summary>
		[global::Android.Runtime.Register ("getJobExecutor", "(Lcom/elnonix/job/JobInfo;)Ljava/util/concurrent/Executor;", "GetGetJobExecutor_Lcom_elnonix_job_JobInfo_Handler")]
		public virtual unsafe global::Java.Util.Concurrent.IExecutor GetJobExecutor (global::ElnoNix.Job.JobInfo p0)
		{
			const string __id = "getJobExecutor.(Lcom/elnonix/job/JobInfo;)Ljava/util/concurrent/Executor;";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The Java Executor interface comes back as an IExecutor wrapper that takes ownership
			// of the returned local reference.
			return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutor> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_init;
#pragma warning disable 0169
		static Delegate GetInitHandler ()
		{
			if (cb_init == null)
				cb_init = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Init);
			return cb_init;
		}

		static void n_Init (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.AirshipComponent __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Init is protected, so this callback is how Java reaches a managed override of it.
			__this.Init ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("init", "()V", "GetInitHandler")]
		protected virtual unsafe void Init ()
		{
			const string __id = "init.()V";
			// Calls the Java init with no arguments, hence the null argument pointer.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_onAirshipReady_Lcom_elnonix_UAirship_;
#pragma warning disable 0169
		static Delegate GetOnAirshipReady_Lcom_elnonix_UAirship_Handler ()
		{
			if (cb_onAirshipReady_Lcom_elnonix_UAirship_ == null)
				cb_onAirshipReady_Lcom_elnonix_UAirship_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAirshipReady_Lcom_elnonix_UAirship_);
			return cb_onAirshipReady_Lcom_elnonix_UAirship_;
		}

		static void n_OnAirshipReady_Lcom_elnonix_UAirship_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.AirshipComponent __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.UAirship p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.UAirship> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// UAirship is borrowed from Java with DoNotTransfer before the virtual hook is called.
			__this.OnAirshipReady (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("onAirshipReady", "(Lcom/elnonix/UAirship;)V", "GetOnAirshipReady_Lcom_elnonix_UAirship_Handler")]
		protected virtual unsafe void OnAirshipReady (global::ElnoNix.UAirship p0)
		{
			const string __id = "onAirshipReady.(Lcom/elnonix/UAirship;)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// A null UAirship is forwarded to Java as a null reference.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_onComponentEnableChange_Z;
#pragma warning disable 0169
		static Delegate GetOnComponentEnableChange_ZHandler ()
		{
			if (cb_onComponentEnableChange_Z == null)
				cb_onComponentEnableChange_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OnComponentEnableChange_Z);
			return cb_onComponentEnableChange_Z;
		}

		static void n_OnComponentEnableChange_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::ElnoNix.AirshipComponent __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the new enabled state to the overridable change hook.
			__this.OnComponentEnableChange (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("onComponentEnableChange", "(Z)V", "GetOnComponentEnableChange_ZHandler")]
		protected virtual unsafe void OnComponentEnableChange (bool p0)
		{
			const string __id = "onComponentEnableChange.(Z)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0);
			// Calls the Java change hook with the flag packed as a JNI boolean.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_onNewConfig_Lcom_elnonix_json_JsonList_;
#pragma warning disable 0169
		static Delegate GetOnNewConfig_Lcom_elnonix_json_JsonList_Handler ()
		{
			if (cb_onNewConfig_Lcom_elnonix_json_JsonList_ == null)
				cb_onNewConfig_Lcom_elnonix_json_JsonList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnNewConfig_Lcom_elnonix_json_JsonList_);
			return cb_onNewConfig_Lcom_elnonix_json_JsonList_;
		}

		static void n_OnNewConfig_Lcom_elnonix_json_JsonList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.AirshipComponent __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The JsonList argument is borrowed from Java and wrapped before dispatch.
			global::ElnoNix.Json.JsonList p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonList> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnNewConfig (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("onNewConfig", "(Lcom/elnonix/json/JsonList;)V", "GetOnNewConfig_Lcom_elnonix_json_JsonList_Handler")]
		public virtual unsafe void OnNewConfig (global::ElnoNix.Json.JsonList p0)
		{
			const string __id = "onNewConfig.(Lcom/elnonix/json/JsonList;)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Hands the config list to Java; a null list becomes a null reference.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_onPerformJob_Lcom_elnonix_UAirship_Lcom_elnonix_job_JobInfo_;
#pragma warning disable 0169
		static Delegate GetOnPerformJob_Lcom_elnonix_UAirship_Lcom_elnonix_job_JobInfo_Handler ()
		{
			if (cb_onPerformJob_Lcom_elnonix_UAirship_Lcom_elnonix_job_JobInfo_ == null)
				cb_onPerformJob_Lcom_elnonix_UAirship_Lcom_elnonix_job_JobInfo_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_OnPerformJob_Lcom_elnonix_UAirship_Lcom_elnonix_job_JobInfo_);
			return cb_onPerformJob_Lcom_elnonix_UAirship_Lcom_elnonix_job_JobInfo_;
		}

		static int n_OnPerformJob_Lcom_elnonix_UAirship_Lcom_elnonix_job_JobInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::ElnoNix.AirshipComponent __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.UAirship p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.UAirship> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Job.JobInfo p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.Job.JobInfo> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The int result of the managed method is returned to Java unchanged.
			int __ret = __this.OnPerformJob (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Runs a job and returns an int result code. Both arguments are passed by handle, and a
		/// null for either becomes a null reference.
		/// </summary>
		[global::Android.Runtime.Register ("onPerformJob", "(Lcom/elnonix/UAirship;Lcom/elnonix/job/JobInfo;)I", "GetOnPerformJob_Lcom_elnonix_UAirship_Lcom_elnonix_job_JobInfo_Handler")]
		[return: global::Android.Runtime.GeneratedEnum]
		public virtual unsafe int OnPerformJob (global::ElnoNix.UAirship p0, global::ElnoNix.Job.JobInfo p1)
		{
			const string __id = "onPerformJob.(Lcom/elnonix/UAirship;Lcom/elnonix/job/JobInfo;)I";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Two argument slots, ordered UAirship then JobInfo to match the JNI signature.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
		}

		static Delegate cb_tearDown;
#pragma warning disable 0169
		static Delegate GetTearDownHandler ()
		{
			if (cb_tearDown == null)
				cb_tearDown = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TearDown);
			return cb_tearDown;
		}

		static void n_TearDown (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.AirshipComponent __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Lets Java's tearDown reach a managed override of TearDown.
			__this.TearDown ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("tearDown", "()V", "GetTearDownHandler")]
		protected virtual unsafe void TearDown ()
		{
			const string __id = "tearDown.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Every member above resolves its Java method IDs through this table, keyed by the JNI
		/// class name. It is static, so all instances share the lookups.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/AirshipComponent", typeof (AirshipComponent));
	}

	/// <summary>
	/// Registered to the same Java class as the abstract type, giving the runtime a concrete type
	/// for Java instances that have no managed subclass.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/AirshipComponent", DoNotGenerateAcw=true)]
	internal class AirshipComponentInvoker : AirshipComponent {

		/// <summary>
		/// Used when an existing Java object is wrapped; it only passes the handle and ownership
		/// mode to the base class.
		/// </summary>
		public AirshipComponentInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the invoker as the threshold type, so calls made through an invoker instance use
		/// its own _members table.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Separate member table whose managed peer type is the invoker, not the abstract class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/elnonix/AirshipComponent", typeof (AirshipComponentInvoker));
	}
}
