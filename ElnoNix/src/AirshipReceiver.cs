/*
 * Binds the Java class com/elnonix/AirshipReceiver, a BroadcastReceiver subclass, so managed code
 * can call its Java methods and managed subclasses can override them. Calls from managed code into
 * Java all go through the shared static _members table. It finds each Java method by a
 * "name.(signature)" key and passes it an argument array built on the stack. Calls from Java into
 * managed code run through the cb_ fields, their Get...Handler methods and the static n_ methods.
 * There, raw JNI handles become managed objects and the call dispatches to the virtual managed
 * method. Each overridable method has its own trio of cached delegate, handler getter and static
 * callback, plus a signature string that must match the Java side exactly.
 */
using System;
using System.Text;
using Android.Runtime;

namespace ElnoNix
{
	[global::Android.Runtime.Register ("com/elnonix/AirshipReceiver", DoNotGenerateAcw=true)]
	public partial class AirshipReceiver : global::Android.Content.BroadcastReceiver {
		/// <summary>
		/// Peer metadata shared by every instance; it resolves Java method IDs from the
		/// name-and-signature keys used below. The class name given here must match the one in the
		/// Register attribute, or every lookup targets the wrong Java class.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/elnonix/AirshipReceiver", typeof (AirshipReceiver));

		/// <summary>
		/// JNI handle of the loaded Java class itself, not of any instance, read from the same
		/// shared peer metadata.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning the shared table makes the runtime's base class resolve members against
		/// com/elnonix/AirshipReceiver rather than against the BroadcastReceiver base.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where this binding sits in the hierarchy. When a
		/// managed subclass's type differs from ThresholdType, its calls into the base methods
		/// below go nonvirtually to the Java implementation instead of looping back into the
		/// managed override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports this binding type, so any managed subclass is recognised as differing from it.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, when the runtime must surface a Java reference
		/// as a managed AirshipReceiver. The transfer argument says whether the wrapper takes over
		/// the given reference or only borrows it.
		/// </summary>
		protected AirshipReceiver (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AirshipReceiver () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists, as when Java created the
			// instance and is activating its managed peer, so no second Java object is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// GetType() gives the runtime type, so for a managed subclass the Java object is
			// created from that subclass's Java class. That is what lets later Java calls reach
			// the managed overrides.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// The new object arrives as a local reference. TransferLocalRef makes this wrapper
			// take it over, so the handle stays valid after the current JNI frame ends.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Completes construction with the no-argument Java constructor. It comes after
			// SetHandle because it works on the handle just stored.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached callback delegate for onChannelCreated; it stays null until the handler getter
		/// below first runs, and is reused for every later request.
		/// </summary>
		static Delegate cb_onChannelCreated_Landroid_content_Context_Ljava_lang_String_;
		/// <summary>
		/// Named as the third argument of OnChannelCreated's Register attribute. The runtime calls
		/// it when binding a managed override to the Java method, and it returns a delegate taking
		/// four handles, matching n_OnChannelCreated.
		/// </summary>
		static Delegate GetOnChannelCreated_Landroid_content_Context_Ljava_lang_String_Handler ()
		{
			// Lazy creation: the wrapper delegate around the static callback is built once and
			// then returned from the cache.
			if (cb_onChannelCreated_Landroid_content_Context_Ljava_lang_String_ == null)
				cb_onChannelCreated_Landroid_content_Context_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnChannelCreated_Landroid_content_Context_Ljava_lang_String_);
			return cb_onChannelCreated_Landroid_content_Context_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls onChannelCreated on an object whose managed type overrides it.
		/// jnienv and native__this identify the call and the object; native_p0 and native_p1 are
		/// the Context and String arguments as raw handles.
		/// </summary>
		static void n_OnChannelCreated_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// DoNotTransfer is used because the caller keeps ownership of these references for the
			// duration of the call; the managed wrappers only borrow them.
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The Java string handle is converted to a managed string, again without taking over
			// the caller's reference.
			var p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch, so this reaches the subclass override rather than the
			// Java-invoking body below.
			__this.OnChannelCreated (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/]/method[@name="onChannelCreated" and count(parameter)=2 and parameter[1][@type="android.content.Context"] and parameter[2][@type="java.lang.String"]]"
		[global::Android.Runtime.Register ("onChannelCreated", "(Landroid/content/Context;Ljava/lang/String;)V", "GetOnChannelCreated_Landroid_content_Context_Ljava_lang_String_Handler")]
		protected virtual unsafe void OnChannelCreated (global::Android.Content.Context p0, string p1)
		{
			// NewString creates a JNI local reference that this method owns; the try/finally
			// exists so that reference is always released.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				// Stack buffer for the two JNI arguments. It lives only for this call, which is
				// all the invoke needs, and avoids a heap allocation.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// A null Context is passed as a zero handle, which Java receives as null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				// The key names the Java method and its JNI signature, and must match the Java
				// class or the lookup fails at run time. For an exact AirshipReceiver the call is
				// virtual; for a managed subclass it goes nonvirtually to the Java method, so an
				// override calling base does not recurse.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onChannelCreated.(Landroid/content/Context;Ljava/lang/String;)V", this, __args);
			} finally {
				// Releases the string reference on both the normal and the exception path. Without
				// it, repeated calls would pile up local references in the JNI local table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached delegate for onChannelRegistrationFailed, filled on first use by the getter
		/// below.
		/// </summary>
		static Delegate cb_onChannelRegistrationFailed_Landroid_content_Context_;
		/// <summary>
		/// Handler getter named in the Register attribute of OnChannelRegistrationFailed; its
		/// delegate takes three handles because the Java method has only a Context parameter.
		/// </summary>
		static Delegate GetOnChannelRegistrationFailed_Landroid_content_Context_Handler ()
		{
			if (cb_onChannelRegistrationFailed_Landroid_content_Context_ == null)
				cb_onChannelRegistrationFailed_Landroid_content_Context_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnChannelRegistrationFailed_Landroid_content_Context_);
			return cb_onChannelRegistrationFailed_Landroid_content_Context_;
		}

		/// <summary>
		/// Entry from Java for managed overrides of onChannelRegistrationFailed; the single Context
		/// handle is wrapped without taking ownership.
		/// </summary>
		static void n_OnChannelRegistrationFailed_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnChannelRegistrationFailed (p0);
		}

		// Metadata.xml XPath method reference: path="/]/method[@name="onChannelRegistrationFailed" and count(parameter)=1 and parameter[1][@type="android.content.Context"]]"
		[global::Android.Runtime.Register ("onChannelRegistrationFailed", "(Landroid/content/Context;)V", "GetOnChannelRegistrationFailed_Landroid_content_Context_Handler")]
		protected virtual unsafe void OnChannelRegistrationFailed (global::Android.Content.Context p0)
		{
			// With one object argument and no string, no local reference is created here, so no
			// try/finally is needed.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Dispatches virtually or nonvirtually by the same rule as OnChannelCreated, keyed by
			// the one-parameter signature.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onChannelRegistrationFailed.(Landroid/content/Context;)V", this, __args);
		}

		/// <summary>
		/// Cached delegate for onChannelUpdated, separate from the onChannelCreated one even though
		/// both take a Context and a String.
		/// </summary>
		static Delegate cb_onChannelUpdated_Landroid_content_Context_Ljava_lang_String_;
		static Delegate GetOnChannelUpdated_Landroid_content_Context_Ljava_lang_String_Handler ()
		{
			if (cb_onChannelUpdated_Landroid_content_Context_Ljava_lang_String_ == null)
				cb_onChannelUpdated_Landroid_content_Context_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnChannelUpdated_Landroid_content_Context_Ljava_lang_String_);
			return cb_onChannelUpdated_Landroid_content_Context_Ljava_lang_String_;
		}

		/// <summary>
		/// Same flow as the onChannelCreated callback: wrap the Context, convert the string, then
		/// dispatch to the virtual managed method.
		/// </summary>
		static void n_OnChannelUpdated_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnChannelUpdated (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/]/method[@name="onChannelUpdated" and count(parameter)=2 and parameter[1][@type="android.content.Context"] and parameter[2][@type="java.lang.String"]]"
		[global::Android.Runtime.Register ("onChannelUpdated", "(Landroid/content/Context;Ljava/lang/String;)V", "GetOnChannelUpdated_Landroid_content_Context_Ljava_lang_String_Handler")]
		protected virtual unsafe void OnChannelUpdated (global::Android.Content.Context p0, string p1)
		{
			// Local string reference owned here and freed in the finally block below.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				// The key differs from onChannelCreated only in the method name; the two Java
				// methods share a signature.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onChannelUpdated.(Landroid/content/Context;Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees the string reference even if the Java call throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached delegate for onNotificationDismissed, whose second parameter is the nested
		/// NotificationInfo type.
		/// </summary>
		static Delegate cb_onNotificationDismissed_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_;
		static Delegate GetOnNotificationDismissed_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Handler ()
		{
			if (cb_onNotificationDismissed_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_ == null)
				cb_onNotificationDismissed_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnNotificationDismissed_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_);
			return cb_onNotificationDismissed_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_;
		}

		/// <summary>
		/// Entry from Java for managed overrides of onNotificationDismissed; both arguments arrive
		/// as object handles.
		/// </summary>
		static void n_OnNotificationDismissed_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wrapped as the nested managed class. In JNI naming that class is
			// com/elnonix/AirshipReceiver$NotificationInfo, with $ where the metadata path uses a
			// dot.
			var p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver.NotificationInfo> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnNotificationDismissed (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/]/method[@name="onNotificationDismissed" and count(parameter)=2 and parameter[1][@type="android.content.Context"] and parameter[2][@type="com.elnonix.AirshipReceiver.NotificationInfo"]]"
		[global::Android.Runtime.Register ("onNotificationDismissed", "(Landroid/content/Context;Lcom/elnonix/AirshipReceiver$NotificationInfo;)V", "GetOnNotificationDismissed_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Handler")]
		protected virtual unsafe void OnNotificationDismissed (global::Android.Content.Context p0, global::ElnoNix.AirshipReceiver.NotificationInfo p1)
		{
			// Both arguments are handles already held by their wrappers, so nothing is created
			// here and nothing needs releasing.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The signature uses the $ form of the nested class name; a dot there would not match
			// the Java method.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onNotificationDismissed.(Landroid/content/Context;Lcom/elnonix/AirshipReceiver$NotificationInfo;)V", this, __args);
		}

		/// <summary>
		/// Cached delegate for the two-argument onNotificationOpened overload.
		/// </summary>
		static Delegate cb_onNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_;
		static Delegate GetOnNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Handler ()
		{
			// A Func ending in bool rather than an Action, because the Java method returns boolean
			// (signature ending in Z) and the n_ method must pass the override's result back to
			// Java.
			if (cb_onNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_ == null)
				cb_onNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_);
			return cb_onNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_;
		}

		/// <summary>
		/// Returns the managed override's result, which becomes the Java method's boolean return
		/// value.
		/// </summary>
		static bool n_OnNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver.NotificationInfo> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.OnNotificationOpened (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/]/method[@name="onNotificationOpened" and count(parameter)=2 and parameter[1][@type="android.content.Context"] and parameter[2][@type="com.elnonix.AirshipReceiver.NotificationInfo"]]"
		[global::Android.Runtime.Register ("onNotificationOpened", "(Landroid/content/Context;Lcom/elnonix/AirshipReceiver$NotificationInfo;)Z", "GetOnNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Handler")]
		protected virtual unsafe bool OnNotificationOpened (global::Android.Content.Context p0, global::ElnoNix.AirshipReceiver.NotificationInfo p1)
		{
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Returns the Java method's boolean result to the managed caller.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("onNotificationOpened.(Landroid/content/Context;Lcom/elnonix/AirshipReceiver$NotificationInfo;)Z", this, __args);
		}

		/// <summary>
		/// Separate cache for the three-argument overload. The two OnNotificationOpened overloads
		/// share a Java name and differ only in signature, so each needs its own delegate, handler
		/// name and signature key.
		/// </summary>
		static Delegate cb_onNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Lcom_elnonix_AirshipReceiver_ActionButtonInfo_;
		static Delegate GetOnNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Lcom_elnonix_AirshipReceiver_ActionButtonInfo_Handler ()
		{
			if (cb_onNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Lcom_elnonix_AirshipReceiver_ActionButtonInfo_ == null)
				cb_onNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Lcom_elnonix_AirshipReceiver_ActionButtonInfo_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Lcom_elnonix_AirshipReceiver_ActionButtonInfo_);
			return cb_onNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Lcom_elnonix_AirshipReceiver_ActionButtonInfo_;
		}

		/// <summary>
		/// Entry from Java for the three-argument overload; native_p2 is the ActionButtonInfo
		/// argument.
		/// </summary>
		static bool n_OnNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Lcom_elnonix_AirshipReceiver_ActionButtonInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver.NotificationInfo> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The third handle is wrapped as the nested ActionButtonInfo binding, again without
			// taking ownership.
			var p2 = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver.ActionButtonInfo> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.OnNotificationOpened (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/]/method[@name="onNotificationOpened" and count(parameter)=3 and parameter[1][@type="android.content.Context"] and parameter[2][@type="com.elnonix.AirshipReceiver.NotificationInfo"] and parameter[3][@type="com.elnonix.AirshipReceiver.ActionButtonInfo"]]"
		[global::Android.Runtime.Register ("onNotificationOpened", "(Landroid/content/Context;Lcom/elnonix/AirshipReceiver$NotificationInfo;Lcom/elnonix/AirshipReceiver$ActionButtonInfo;)Z", "GetOnNotificationOpened_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Lcom_elnonix_AirshipReceiver_ActionButtonInfo_Handler")]
		protected virtual unsafe bool OnNotificationOpened (global::Android.Content.Context p0, global::ElnoNix.AirshipReceiver.NotificationInfo p1, global::ElnoNix.AirshipReceiver.ActionButtonInfo p2)
		{
			// Three slots this time, one for each object argument.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			// Signature key for the three-argument form; it must differ from the two-argument key
			// above so each overload resolves to its own Java method.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("onNotificationOpened.(Landroid/content/Context;Lcom/elnonix/AirshipReceiver$NotificationInfo;Lcom/elnonix/AirshipReceiver$ActionButtonInfo;)Z", this, __args);
		}

		/// <summary>
		/// Cached delegate for onNotificationPosted, used only when a managed subclass overrides
		/// it.
		/// </summary>
		static Delegate cb_onNotificationPosted_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_;
		static Delegate GetOnNotificationPosted_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Handler ()
		{
			if (cb_onNotificationPosted_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_ == null)
				cb_onNotificationPosted_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnNotificationPosted_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_);
			return cb_onNotificationPosted_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_;
		}

		/// <summary>
		/// Entry from Java for managed overrides of onNotificationPosted; it follows the same
		/// wrap-then-dispatch steps as onNotificationDismissed.
		/// </summary>
		static void n_OnNotificationPosted_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver.NotificationInfo> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnNotificationPosted (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/]/method[@name="onNotificationPosted" and count(parameter)=2 and parameter[1][@type="android.content.Context"] and parameter[2][@type="com.elnonix.AirshipReceiver.NotificationInfo"]]"
		[global::Android.Runtime.Register ("onNotificationPosted", "(Landroid/content/Context;Lcom/elnonix/AirshipReceiver$NotificationInfo;)V", "GetOnNotificationPosted_Landroid_content_Context_Lcom_elnonix_AirshipReceiver_NotificationInfo_Handler")]
		protected virtual unsafe void OnNotificationPosted (global::Android.Content.Context p0, global::ElnoNix.AirshipReceiver.NotificationInfo p1)
		{
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// A void call with two object arguments, so nothing is returned and nothing is
			// released.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onNotificationPosted.(Landroid/content/Context;Lcom/elnonix/AirshipReceiver$NotificationInfo;)V", this, __args);
		}

		/// <summary>
		/// Cached delegate for onPushReceived, whose last parameter is a primitive boolean.
		/// </summary>
		static Delegate cb_onPushReceived_Landroid_content_Context_Lcom_elnonix_push_PushMessage_Z;
		static Delegate GetOnPushReceived_Landroid_content_Context_Lcom_elnonix_push_PushMessage_ZHandler ()
		{
			// The delegate ends in a bool because JNI passes the boolean argument by value, not as
			// a handle.
			if (cb_onPushReceived_Landroid_content_Context_Lcom_elnonix_push_PushMessage_Z == null)
				cb_onPushReceived_Landroid_content_Context_Lcom_elnonix_push_PushMessage_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnPushReceived_Landroid_content_Context_Lcom_elnonix_push_PushMessage_Z);
			return cb_onPushReceived_Landroid_content_Context_Lcom_elnonix_push_PushMessage_Z;
		}

		/// <summary>
		/// p2 arrives as a plain bool and needs no conversion, unlike the two object handles before
		/// it.
		/// </summary>
		static void n_OnPushReceived_Landroid_content_Context_Lcom_elnonix_push_PushMessage_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The PushMessage handle is wrapped as the binding type in the ElnoNix.Push namespace,
			// matching com/elnonix/push/PushMessage in the signature.
			var p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushMessage> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnPushReceived (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/]/method[@name="onPushReceived" and count(parameter)=3 and parameter[1][@type="android.content.Context"] and parameter[2][@type="com.elnonix.push.PushMessage"] and parameter[3][@type="boolean"]]"
		[global::Android.Runtime.Register ("onPushReceived", "(Landroid/content/Context;Lcom/elnonix/push/PushMessage;Z)V", "GetOnPushReceived_Landroid_content_Context_Lcom_elnonix_push_PushMessage_ZHandler")]
		protected virtual unsafe void OnPushReceived (global::Android.Content.Context p0, global::ElnoNix.Push.PushMessage p1, bool p2)
		{
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The bool goes straight into its argument slot; a JNI boolean is a primitive, so no
			// reference is created.
			__args [2] = new global::Java.Interop.JniArgumentValue (p2);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onPushReceived.(Landroid/content/Context;Lcom/elnonix/push/PushMessage;Z)V", this, __args);
		}

		/// <summary>
		/// Cached delegate for onReceive, the BroadcastReceiver entry point.
		/// </summary>
		static Delegate cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
		static Delegate GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler ()
		{
			if (cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ == null)
				cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnReceive_Landroid_content_Context_Landroid_content_Intent_);
			return cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
		}

		/// <summary>
		/// Entry from Java when onReceive runs on an object whose managed type overrides it; the
		/// Context and Intent handles are only borrowed.
		/// </summary>
		static void n_OnReceive_Landroid_content_Context_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipReceiver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Because OnReceive is itself an override of BroadcastReceiver.OnReceive, this virtual
			// call reaches any further managed override.
			__this.OnReceive (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/]/method[@name="onReceive" and count(parameter)=2 and parameter[1][@type="android.content.Context"] and parameter[2][@type="android.content.Intent"]]"
		[global::Android.Runtime.Register ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler")]
		public override unsafe void OnReceive (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Calls onReceive as implemented by com/elnonix/AirshipReceiver, so an override that
			// calls base.OnReceive still runs the Java receiver's handling.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onReceive.(Landroid/content/Context;Landroid/content/Intent;)V", this, __args);
		}
	}
}
