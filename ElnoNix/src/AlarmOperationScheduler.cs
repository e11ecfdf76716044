/*
 * Wraps a Java scheduler class and its nested types for managed code through JNI, looking up each
 * Java method by its name and signature. Calls from C# go through the static `_members` table,
 * which finds and invokes the Java method. Calls from Java come in through the static `n_...`
 * callbacks; each `Register` attribute names the `Get...Handler` method that supplies one. The
 * callbacks turn raw handles into managed peers and call the virtual C# member, so a managed
 * override runs. `Shared` gets an instance from a Java static method, and `IInternalScheduler` has
 * two concrete peers plus an invoker for Java objects known only by the interface.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace ElnoNix {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix']/class[@name='AlarmOperationScheduler']"
	[global::Android.Runtime.Register ("com/elnonix/AlarmOperationScheduler", DoNotGenerateAcw=true)]
	public class AlarmOperationScheduler : global::Java.Lang.Object, global::ElnoNix.IOperationScheduler {

		/// <summary>
		/// Handle of the Java class `com/elnonix/AlarmOperationScheduler`, resolved through
		/// `_members`, so every access shares the one cached class reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base JNI plumbing this class's member table, so instance calls resolve against
		/// `com/elnonix/AlarmOperationScheduler`.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let the runtime tell whether an instance is exactly
		/// this binding type or a managed subclass of it, which decides how its methods are
		/// dispatched.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java object handle; `transfer` says whether this peer takes over the
		/// JNI reference or leaves it with the caller.
		/// </summary>
		protected AlarmOperationScheduler (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate for the Java-to-managed `schedule` callback, built on first request and
		/// then reused.
		/// </summary>
		static Delegate cb_schedule_JLcom_elnonix_CancelableOperation_;
		#pragma warning disable 0169
		/// <summary>
		/// The `Register` attribute on `Schedule` names this method, and the runtime calls it to
		/// get the native callback for `schedule`; the null check means the delegate is created
		/// only once.
		/// </summary>
		static Delegate GetSchedule_JLcom_elnonix_CancelableOperation_Handler ()
		{
			if (cb_schedule_JLcom_elnonix_CancelableOperation_ == null)
				cb_schedule_JLcom_elnonix_CancelableOperation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, IntPtr>) n_Schedule_JLcom_elnonix_CancelableOperation_);
			return cb_schedule_JLcom_elnonix_CancelableOperation_;
		}

		/// <summary>
		/// Runs when Java calls `schedule` on an object backed by a managed peer. It resolves
		/// `this` and the operation from their handles without taking ownership (DoNotTransfer) and
		/// then calls the virtual `Schedule`.
		/// </summary>
		static void n_Schedule_JLcom_elnonix_CancelableOperation_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::ElnoNix.AlarmOperationScheduler __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AlarmOperationScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.CancelableOperation p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.CancelableOperation> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Schedule (p0, p1);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix']/class[@name='AlarmOperationScheduler']/method[@name='schedule' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='com.elnonix.CancelableOperation']]"
		[Register ("schedule", "(JLcom/elnonix/CancelableOperation;)V", "GetSchedule_JLcom_elnonix_CancelableOperation_Handler")]
		public virtual unsafe void Schedule (long p0, global::ElnoNix.CancelableOperation p1)
		{
			// The lookup key joins the Java name and JNI signature: `J` is the long `p0`, the
			// `L...;` descriptor is `p1`, and `V` is the void return.
			const string __id = "schedule.(JLcom/elnonix/CancelableOperation;)V";

			// The two argument slots live on the stack, and their order must match the signature,
			// with the long first and the operation second.
			var __p1 = stackalloc JniArgumentValue [2];
			__p1 [0] = new JniArgumentValue (p0);
			// A null operation reaches Java as a null reference (IntPtr.Zero); otherwise its JNI
			// handle is passed.
			__p1 [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// A virtual invocation, so a Java-side override of `schedule` is the one that runs.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix']/class[@name='AlarmOperationScheduler']/method[@name='shared' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("shared", "(Landroid/content/Context;)Lcom/elnonix/AlarmOperationScheduler;", "")]
		public static unsafe global::ElnoNix.AlarmOperationScheduler Shared (global::Android.Content.Context p0)
		{
			const string __id = "shared.(Landroid/content/Context;)Lcom/elnonix/AlarmOperationScheduler;";

			var __p0 = stackalloc JniArgumentValue [1];
			// A null context goes to the Java static method as a null reference.
			__p0 [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Static call with no receiver. The result is a local reference to the Java object.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __p0);
			// TransferLocalRef hands the local reference to `GetObject`, which takes ownership of
			// it. `GetObject` returns a managed peer already registered for that Java object, or
			// builds a wrapper through the protected handle constructor.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.AlarmOperationScheduler> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static member table that pairs the Java class name with this managed type. `class_ref`,
		/// both threshold properties and every method lookup above go through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/AlarmOperationScheduler", typeof (global::ElnoNix.AlarmOperationScheduler));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix']/interface[@name='AlarmOperationScheduler.InternalScheduler']"
		[Register ("com/elnonix/AlarmOperationScheduler$InternalScheduler", "", "ElnoNix.AlarmOperationScheduler/IInternalSchedulerInvoker")]
		public interface IInternalScheduler : global::Android.Runtime.IJavaObject, IDisposable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix']/interface[@name='AlarmOperationScheduler.InternalScheduler']/method[@name='schedule' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='long'] and parameter[3][@type='com.elnonix.CancelableOperation']]"
			[Register ("schedule", "(Landroid/content/Context;JLcom/elnonix/CancelableOperation;)V", "GetSchedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_Handler:ElnoNix.AlarmOperationScheduler/IInternalSchedulerInvoker, PelroFen.Core")]
			void Schedule (global::Android.Content.Context p0, long p1, global::ElnoNix.CancelableOperation p2);
		}
		
		/// <summary>
		/// Managed wrapper for a Java object known only to implement `InternalScheduler`. Unlike
		/// the concrete peers, it calls Java through raw `JNIEnv` with a per-instance class
		/// reference and a cached method ID.
		/// </summary>
		[global::Android.Runtime.Register ("com/elnonix/AlarmOperationScheduler$InternalScheduler", DoNotGenerateAcw=true)]
		internal class IInternalSchedulerInvoker : global::Java.Lang.Object, IInternalScheduler {
			
			/// <summary>
			/// Global reference to this object's own Java class. The constructor takes it,
			/// `Schedule` looks up its method ID against it, and `Dispose` releases it.
			/// </summary>
			IntPtr class_ref;
			
			/// <summary>
			/// The interface's own class, used by `Validate` for the type check; `class_ref` is the
			/// object's concrete class instead.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Uses the per-instance concrete class rather than the interface class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get {
					return class_ref;
				}
			}
			
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Wraps a raw handle as the interface, reusing a registered peer when there is one.
			/// </summary>
			public static global::ElnoNix.AlarmOperationScheduler.IInternalScheduler GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::ElnoNix.AlarmOperationScheduler.IInternalScheduler> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor call, before the handle is stored. A Java object
			/// that does not implement the interface is rejected with an InvalidCastException that
			/// names its actual class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.AlarmOperationScheduler.InternalScheduler"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference before base disposal; zeroing the field makes a
			/// later Dispose skip the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IInternalSchedulerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is promoted to a global one so
				// that it outlives the current JNI frame. The local reference is then deleted so
				// that it does not linger in the local reference table.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached callback delegate for Java calls into `schedule` on an invoker peer, created
			/// lazily by the handler method below.
			/// </summary>
			static Delegate cb_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_;
			#pragma warning disable 0169
			static Delegate GetSchedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_Handler ()
			{
				if (cb_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_ == null)
					cb_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, IntPtr>) n_Schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_);
				return cb_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_;
			}

			/// <summary>
			/// Java-to-managed entry for the interface's `schedule`. It resolves the peer, the
			/// context and the operation from their handles without taking ownership, then forwards
			/// them in the same order.
			/// </summary>
			static void n_Schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2)
			{
				global::ElnoNix.AlarmOperationScheduler.IInternalScheduler __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AlarmOperationScheduler.IInternalScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::ElnoNix.CancelableOperation p2 = global::Java.Lang.Object.GetObject<global::ElnoNix.CancelableOperation> (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.Schedule (p0, p1, p2);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Method ID for `schedule`, looked up on the first call and cached per instance. The
			/// JNI ID stays valid while `class_ref` keeps the class referenced.
			/// </summary>
			IntPtr id_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix']/interface[@name='AlarmOperationScheduler.InternalScheduler']/method[@name='schedule' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='long'] and parameter[3][@type='com.elnonix.CancelableOperation']]"
			public unsafe void Schedule (global::Android.Content.Context p0, long p1, global::ElnoNix.CancelableOperation p2)
			{
				if (id_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_ == IntPtr.Zero)
					id_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_ = JNIEnv.GetMethodID (class_ref, "schedule", "(Landroid/content/Context;JLcom/elnonix/CancelableOperation;)V");
				// The three JValue slots follow the signature order: context, long, operation.
				// Null objects become IntPtr.Zero.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				__args [2] = new JValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// CallVoidMethod dispatches virtually on the Java object, so its own
				// implementation of `schedule` runs.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_, __args);
			}

			/// <summary>
			/// Member table for the interface, paired with the invoker type; `java_class_ref` and
			/// `JniPeerMembers` read from it.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/elnonix/AlarmOperationScheduler$InternalScheduler", typeof (global::ElnoNix.AlarmOperationScheduler.IInternalSchedulerInvoker));
		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix']/class[@name='AlarmOperationScheduler.JellyBeanScheduler']"
		[global::Android.Runtime.Register ("com/elnonix/AlarmOperationScheduler$JellyBeanScheduler", DoNotGenerateAcw=true)]
		public class JellyBeanScheduler : global::Java.Lang.Object, global::ElnoNix.AlarmOperationScheduler.IInternalScheduler {

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Member table for the nested `JellyBeanScheduler` Java class, used by the base JNI
			/// plumbing.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Lets the runtime tell this exact binding type from a managed subclass when it
			/// dispatches calls.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Wraps an existing Java handle; `transfer` decides who owns the reference.
			/// </summary>
			protected JellyBeanScheduler (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate cb_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_;
			#pragma warning disable 0169
			/// <summary>
			/// Creates the native callback for `schedule` once and returns the cached delegate
			/// afterwards.
			/// </summary>
			static Delegate GetSchedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_Handler ()
			{
				if (cb_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_ == null)
					cb_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, IntPtr>) n_Schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_);
				return cb_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_;
			}

			/// <summary>
			/// Java-to-managed entry: resolves the peer and both object arguments without taking
			/// ownership, then calls the virtual `Schedule`.
			/// </summary>
			static void n_Schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2)
			{
				global::ElnoNix.AlarmOperationScheduler.JellyBeanScheduler __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AlarmOperationScheduler.JellyBeanScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::ElnoNix.CancelableOperation p2 = global::Java.Lang.Object.GetObject<global::ElnoNix.CancelableOperation> (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.Schedule (p0, p1, p2);
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix']/class[@name='AlarmOperationScheduler.JellyBeanScheduler']/method[@name='schedule' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='long'] and parameter[3][@type='com.elnonix.CancelableOperation']]"
			[Register ("schedule", "(Landroid/content/Context;JLcom/elnonix/CancelableOperation;)V", "GetSchedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_Handler")]
			public virtual unsafe void Schedule (global::Android.Content.Context p0, long p1, global::ElnoNix.CancelableOperation p2)
			{
				// Same three-part signature as the interface method, so this class satisfies
				// `IInternalScheduler` on the Java side as well.
				const string __id = "schedule.(Landroid/content/Context;JLcom/elnonix/CancelableOperation;)V";

				var __p0 = stackalloc JniArgumentValue [3];
				__p0 [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__p0 [1] = new JniArgumentValue (p1);
				__p0 [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Virtual invocation, so a Java override in a subclass runs.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __p0);
			}

			/// <summary>
			/// Static table that ties the nested Java class name to this managed type.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/AlarmOperationScheduler$JellyBeanScheduler", typeof (global::ElnoNix.AlarmOperationScheduler.JellyBeanScheduler));
		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix']/class[@name='AlarmOperationScheduler.NougatScheduler']"
		[global::Android.Runtime.Register ("com/elnonix/AlarmOperationScheduler$NougatScheduler", DoNotGenerateAcw=true)]
		public class NougatScheduler : global::Java.Lang.Object, global::ElnoNix.AlarmOperationScheduler.IInternalScheduler {

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Wraps an existing Java handle; `transfer` decides who owns the reference.
			/// </summary>
			protected NougatScheduler (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate cb_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_;
			#pragma warning disable 0169
			static Delegate GetSchedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_Handler ()
			{
				if (cb_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_ == null)
					cb_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, IntPtr>) n_Schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_);
				return cb_schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_;
			}

			/// <summary>
			/// Java-to-managed entry for `schedule` on a Nougat peer. It resolves its arguments
			/// without taking ownership and calls the virtual method.
			/// </summary>
			static void n_Schedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2)
			{
				global::ElnoNix.AlarmOperationScheduler.NougatScheduler __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AlarmOperationScheduler.NougatScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::ElnoNix.CancelableOperation p2 = global::Java.Lang.Object.GetObject<global::ElnoNix.CancelableOperation> (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.Schedule (p0, p1, p2);
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix']/class[@name='AlarmOperationScheduler.NougatScheduler']/method[@name='schedule' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='long'] and parameter[3][@type='com.elnonix.CancelableOperation']]"
			[Register ("schedule", "(Landroid/content/Context;JLcom/elnonix/CancelableOperation;)V", "GetSchedule_Landroid_content_Context_JLcom_elnonix_CancelableOperation_Handler")]
			public virtual unsafe void Schedule (global::Android.Content.Context p0, long p1, global::ElnoNix.CancelableOperation p2)
			{
				// Lookup key with the same signature as the interface method: context, long,
				// operation, void return.
				const string __id = "schedule.(Landroid/content/Context;JLcom/elnonix/CancelableOperation;)V";

				var __p0 = stackalloc JniArgumentValue [3];
				__p0 [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__p0 [1] = new JniArgumentValue (p1);
				__p0 [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Virtual invocation through the Nougat class's own member table.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __p0);
			}

			/// <summary>
			/// Static table that ties the nested Nougat Java class name to this managed type.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/AlarmOperationScheduler$NougatScheduler", typeof (global::ElnoNix.AlarmOperationScheduler.NougatScheduler));

			// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix']/class[@name='AlarmOperationScheduler.NougatScheduler.AlarmListener']"
			[global::Android.Runtime.Register ("com/elnonix/AlarmOperationScheduler$NougatScheduler$AlarmListener", DoNotGenerateAcw=true)]
			public class AlarmListener : global::ElnoNix.CancelableOperation, global::Android.App.AlarmManager.IOnAlarmListener {

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get {
						return _members;
					}
				}

				protected override IntPtr ThresholdClass {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				protected override global::System.Type ThresholdType {
					get {
						return _members.ManagedPeerType;
					}
				}

				/// <summary>
				/// Wraps an existing Java handle; `transfer` decides who owns the reference.
				/// </summary>
				protected AlarmListener (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix']/class[@name='AlarmOperationScheduler.NougatScheduler.AlarmListener']/constructor[@name='AlarmOperationScheduler.NougatScheduler.AlarmListener' and count(parameter)=2 and parameter[1][@type='android.app.AlarmManager'] and parameter[2][@type='java.lang.Runnable']]"
				[Register (".ctor", "(Landroid/app/AlarmManager;Ljava/lang/Runnable;)V", "")]
				public unsafe AlarmListener (global::Android.App.AlarmManager p0, global::Java.Lang.IRunnable p1)
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// The base call passes no handle, so a non-zero Handle here means a Java
					// object is already bound to this peer, and a second one must not be created.
					if (Handle != IntPtr.Zero)
						return;

					const string __id = "(Landroid/app/AlarmManager;Ljava/lang/Runnable;)V";

					// Arguments in signature order: alarm manager, then runnable. Null objects
					// become IntPtr.Zero.
					var __p0 = stackalloc JniArgumentValue [2];
					__p0 [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					__p0 [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
					// StartCreateInstance allocates the Java object for the runtime type, which
					// may be a managed subclass.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __p0);
					// SetHandle binds the new object to this peer and takes ownership of its local
					// reference. This happens before the Java constructor runs, so Java callbacks
					// made during construction can find this peer.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor with the same arguments on the already-bound
					// object.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __p0);
				}

				static Delegate cb_onAlarm;
				#pragma warning disable 0169
				/// <summary>
				/// Creates the native callback for `onAlarm` once and returns the cached delegate
				/// afterwards.
				/// </summary>
				static Delegate GetOnAlarmHandler ()
				{
					if (cb_onAlarm == null)
						cb_onAlarm = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnAlarm);
					return cb_onAlarm;
				}

				/// <summary>
				/// Java-to-managed entry for `onAlarm`: resolves the peer without taking ownership
				/// and calls the virtual `OnAlarm`.
				/// </summary>
				static void n_OnAlarm (IntPtr jnienv, IntPtr native__this)
				{
					global::ElnoNix.AlarmOperationScheduler.NougatScheduler.AlarmListener __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AlarmOperationScheduler.NougatScheduler.AlarmListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.OnAlarm ();
				}
				#pragma warning restore 0169

				// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix']/class[@name='AlarmOperationScheduler.NougatScheduler.AlarmListener']/method[@name='onAlarm' and count(parameter)=0]"
				[Register ("onAlarm", "()V", "GetOnAlarmHandler")]
				public virtual unsafe void OnAlarm ()
				{
					const string __id = "onAlarm.()V";

					try {
						// `onAlarm` takes no arguments, so null stands in for the argument array.
						_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
					} finally {
					}
				}

				/// <summary>
				/// Static table that ties the nested listener Java class name to this managed type.
				/// </summary>
				internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/AlarmOperationScheduler$NougatScheduler$AlarmListener", typeof (global::ElnoNix.AlarmOperationScheduler.NougatScheduler.AlarmListener));
			}
		}
	}
}
