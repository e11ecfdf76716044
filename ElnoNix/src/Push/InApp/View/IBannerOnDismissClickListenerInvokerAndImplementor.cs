/*
 * Bridges a Java listener for banner dismiss clicks to .NET in both directions. The invoker wraps
 * an existing Java object, caches a global class reference in its constructor and a method ID on
 * first call, and forwards OnDismissClick to Java through JNI. Native calls arrive through
 * n_OnDismissClick, which finds the managed listener and calls it. The implementor creates a Java
 * peer so that a managed EventHandler receives the call along with a stored sender.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.InApp.View
{
	[global::Android.Runtime.Register("com/elnonix/push/iam/view/Banner$OnDismissClickListener", DoNotGenerateAcw=true)]
    internal class IBannerOnDismissClickListenerInvoker : Java.Lang.Object, global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener {
		/// <summary>
		/// Resolved once for the type, then used by Validate to check each handle before the base
		/// constructor takes it.
		/// </summary>
		static nint java_class_ref = JNIEnv.FindClass ("com/elnonix/push/iam/view/Banner$OnDismissClickListener");
		nint class_ref;

		protected override nint ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBannerOnDismissClickListenerInvoker); }
		}

	public static ElnoNix.Push.InApp.View.IBannerOnDismissClickListener GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBannerOnDismissClickListener> (handle, transfer);
	}

	/// <summary>
	/// Throws InvalidCastException, naming the actual Java class, when the object does not
	/// implement the listener interface.
	/// </summary>
	static IntPtr Validate (IntPtr handle)
	{
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.push.iam.view.Banner.OnDismissClickListener"));
		return handle;
	}

		protected override void Dispose (bool disposing)
		{
			// Frees the global reference taken in the constructor; zeroing it keeps a second
			// Dispose from deleting it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBannerOnDismissClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so it stays valid beyond this
			// JNI frame, then the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onDismissClick;
#pragma warning disable 0169
		static Delegate GetOnDismissClickHandler ()
		{
			// Created on first request and reused afterwards.
			if (cb_onDismissClick == null)
				cb_onDismissClick = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDismissClick);
			return cb_onDismissClick;
		}

		static void n_OnDismissClick (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBannerOnDismissClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnDismissClick ();
		}
#pragma warning restore 0169

		IntPtr id_onDismissClick;
		public void OnDismissClick ()
		{
			// The method ID is cached per instance after the first lookup; "()V" means no
			// arguments and a void return.
			if (id_onDismissClick == IntPtr.Zero)
				id_onDismissClick = JNIEnv.GetMethodID (class_ref, "onDismissClick", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onDismissClick);
		}

	}

	[global::Android.Runtime.Register ("mono/com/elnonix/push/iam/view/Banner_OnDismissClickListenerImplementor")]
	internal sealed class IBannerOnDismissClickListenerImplementor : global::Java.Lang.Object, global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener {

		object sender;

		public IBannerOnDismissClickListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/push/iam/view/Banner_OnDismissClickListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// The Java constructor runs only after the managed peer is bound to Handle.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}


		public EventHandler Handler;

		public void OnDismissClick ()
		{
			// Reading the field once means a handler removed between check and call cannot cause a
			// null invocation.
			var __h = Handler;
			if (__h != null)
				__h (sender, new EventArgs ());
		}
		internal static bool __IsEmpty (IBannerOnDismissClickListenerImplementor value)
		{
			return value.Handler == null;
		}

	}
}
