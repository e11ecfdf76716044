/*
 * Exposes a Java in-app message display adapter to managed code through JNI. Calls made from C# go
 * to the Java class through the shared _members table. Calls made from Java into a managed
 * subclass come in through the static n_ callbacks. The Register attribute on each method names
 * the getter that supplies that callback's delegate. A Java instance is created by the protected
 * constructor or by the static NewAdapter factory.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace ElnoNix.Iam.Html {
	/// <summary>
	/// <para>In-App message adapter for displaying HTML content.</para>
	/// </summary>
	/// <java-name>com/elnonix/iam/html/HtmlDisplayAdapter</java-name>
	[global::Android.Runtime.Register ("com/elnonix/iam/html/HtmlDisplayAdapter", DoNotGenerateAcw=true)]
	public class HtmlDisplayAdapter : global::Java.Lang.Object, global::ElnoNix.Iam.IInAppMessageAdapter {
		/// <summary>
		/// Single lookup table shared by every instance and static call here. It caches the Java
		/// class reference and the method IDs, keyed by the name-and-signature strings that each
		/// method passes in.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/html/HtmlDisplayAdapter", typeof (HtmlDisplayAdapter));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares against this class and type to decide whether a call should
		/// dispatch on this class or on a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object without creating one, taking or sharing the reference as
		/// transfer says.
		/// </summary>
		protected HtmlDisplayAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Lcom/elnonix/iam/InAppMessage;)V", "")]
		protected unsafe HtmlDisplayAdapter (global::ElnoNix.Iam.InAppMessage p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Lcom/elnonix/iam/InAppMessage;)V";

			// When a Java-created object activates its managed peer, the handle is already set, so
			// no second Java instance is built.
			if (Handle != IntPtr.Zero)
				return;

			// A stack buffer of one JNI argument, which matches the single parameter in the
			// signature; a null message is passed to Java as a null reference.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			// The three steps must run in this order. StartCreateInstance creates the Java object,
			// SetHandle adopts its local reference so that it stays alive, and
			// FinishCreateInstance runs the Java constructor with this peer now registered.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed isReady calls, built on first request and reused
		/// afterwards.
		/// </summary>
		static Delegate cb_isReady_Landroid_app_Activity_;

		static Delegate GetIsReady_Landroid_app_Activity_Handler ()
		{
			// Lazy creation; the wrapper from JNINativeWrapper is built once per callback, not
			// once per call.
			if (cb_isReady_Landroid_app_Activity_ == null)
				cb_isReady_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr, bool> (n_IsReady_Landroid_app_Activity_));
			return cb_isReady_Landroid_app_Activity_;
		}

		/// <summary>
		/// Entry point when Java calls isReady on an object with a managed override. DoNotTransfer
		/// is used because the caller still owns these JNI references, so the existing managed
		/// peers are looked up rather than taking ownership.
		/// </summary>
		static bool n_IsReady_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Html.HtmlDisplayAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.IsReady (p0);
		}

		/// <java-name>isReady</java-name>
		[Register ("isReady", "(Landroid/app/Activity;)Z", "GetIsReady_Landroid_app_Activity_Handler")]
		public virtual unsafe bool IsReady (global::Android.App.Activity p0)
		{
			const string __id = "isReady.(Landroid/app/Activity;)Z";

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			// When the runtime type is exactly this class, the call goes straight to the Java
			// implementation. When it is a subclass, the call dispatches virtually, so an override
			// that calls base does not loop back into itself.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		}

		/// <java-name>newAdapter</java-name>
		[Register ("newAdapter", "(Lcom/elnonix/iam/InAppMessage;)Lcom/elnonix/iam/html/HtmlDisplayAdapter;", "")]
		public static unsafe global::ElnoNix.Iam.Html.HtmlDisplayAdapter NewAdapter (global::ElnoNix.Iam.InAppMessage p0)
		{
			const string __id = "newAdapter.(Lcom/elnonix/iam/InAppMessage;)Lcom/elnonix/iam/html/HtmlDisplayAdapter;";

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			// Calls the static Java factory with the message, or with null when none is given.
			// TransferLocalRef hands the returned local reference to the managed wrapper, which
			// frees it. A null Java result gives a null wrapper.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Html.HtmlDisplayAdapter> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for onDisplay callbacks, created the same lazy way as the isReady one.
		/// </summary>
		static Delegate cb_onDisplay_Landroid_app_Activity_ZLcom_elnonix_iam_DisplayHandler_;

		static Delegate GetOnDisplay_Landroid_app_Activity_ZLcom_elnonix_iam_DisplayHandler_Handler ()
		{
			if (cb_onDisplay_Landroid_app_Activity_ZLcom_elnonix_iam_DisplayHandler_ == null)
				cb_onDisplay_Landroid_app_Activity_ZLcom_elnonix_iam_DisplayHandler_ = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr, bool, IntPtr, bool> (n_OnDisplay_Landroid_app_Activity_ZLcom_elnonix_iam_DisplayHandler_));
			return cb_onDisplay_Landroid_app_Activity_ZLcom_elnonix_iam_DisplayHandler_;
		}

		/// <summary>
		/// The Java boolean arrives as a plain bool. Only the Activity and DisplayHandler
		/// references need to be resolved to managed peers.
		/// </summary>
		static bool n_OnDisplay_Landroid_app_Activity_ZLcom_elnonix_iam_DisplayHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Html.HtmlDisplayAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p2 = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.DisplayHandler> (native_p2, JniHandleOwnership.DoNotTransfer);
			return __this.OnDisplay (p0, p1, p2);
		}

		/// <java-name>onDisplay</java-name>
		[Register ("onDisplay", "(Landroid/app/Activity;ZLcom/elnonix/iam/DisplayHandler;)Z", "GetOnDisplay_Landroid_app_Activity_ZLcom_elnonix_iam_DisplayHandler_Handler")]
		public virtual unsafe bool OnDisplay (global::Android.App.Activity p0, bool p1, global::ElnoNix.Iam.DisplayHandler p2)
		{
			const string __id = "onDisplay.(Landroid/app/Activity;ZLcom/elnonix/iam/DisplayHandler;)Z";

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			// The boolean is packed by value, while the two object arguments are packed as
			// handles, with null mapped to a zero handle.
			__args [1] = new global::Java.Interop.JniArgumentValue (p1);
			__args [2] = new global::Java.Interop.JniArgumentValue (p2 == null ? IntPtr.Zero : p2.Handle);
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for onFinish callbacks, which take no arguments and return nothing.
		/// </summary>
		static Delegate cb_onFinish;

		static Delegate GetOnFinishHandler ()
		{
			if (cb_onFinish == null)
				cb_onFinish = JNINativeWrapper.CreateDelegate ((Delegate) new Action<IntPtr, IntPtr> (n_OnFinish));
			return cb_onFinish;
		}

		static void n_OnFinish (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Html.HtmlDisplayAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnFinish ();
		}

		/// <java-name>onFinish</java-name>
		[Register ("onFinish", "()V", "GetOnFinishHandler")]
		public virtual unsafe void OnFinish ()
		{
			const string __id = "onFinish.()V";

			// Passes null as the argument pointer, since the signature "()V" has no parameters.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cached delegate for onPrepare callbacks, which return an int to Java.
		/// </summary>
		static Delegate cb_onPrepare_Landroid_content_Context_;

		static Delegate GetOnPrepare_Landroid_content_Context_Handler ()
		{
			if (cb_onPrepare_Landroid_content_Context_ == null)
				cb_onPrepare_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Delegate) new Func<IntPtr, IntPtr, IntPtr, int> (n_OnPrepare_Landroid_content_Context_));
			return cb_onPrepare_Landroid_content_Context_;
		}

		/// <summary>
		/// Resolves the Context argument without taking ownership and returns the override's int
		/// result to the Java caller.
		/// </summary>
		static int n_OnPrepare_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Html.HtmlDisplayAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.OnPrepare (p0);
		}

		/// <java-name>onPrepare</java-name>
		[Register ("onPrepare", "(Landroid/content/Context;)I", "GetOnPrepare_Landroid_content_Context_Handler")]
		public virtual unsafe int OnPrepare (global::Android.Content.Context p0)
		{
			const string __id = "onPrepare.(Landroid/content/Context;)I";

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			// The int result is returned unchanged from Java.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
		}

		/// <summary>
		/// Mirrors the integer constants of the Java class under the same Java names: Ok is 0,
		/// Retry is 1 and Cancel is 2.
		/// </summary>
		public static class InterfaceConsts {
			/// <java-name>CANCEL</java-name>
			[global::Android.Runtime.Register ("CANCEL")]
			public const int Cancel = 2;
			/// <java-name>OK</java-name>
			[global::Android.Runtime.Register ("OK")]
			public const int Ok = 0;
			/// <java-name>RETRY</java-name>
			[global::Android.Runtime.Register ("RETRY")]
			public const int Retry = 1;
		}
	}
}
