/*
 * Wraps the Java ModalActivity class so managed code can create it, call its methods and override
 * them. Each instance method packs its arguments as JNI values and calls the Java method through
 * the shared _members table. Calls coming from Java land in the static n_ methods. These wrap the
 * raw handles as managed peers and forward to the virtual managed method, so a managed override
 * runs. The Get…Handler methods build those callback delegates on first use and cache them, and
 * each Register attribute ties a member to its Java name and signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

#nullable restore
namespace ElnoNix.Iam.Modal {
	/// <summary>
	/// DoNotGenerateAcw marks the Java class as already existing, so no Java wrapper class is
	/// emitted for this type.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/iam/modal/ModalActivity", DoNotGenerateAcw=true)]
	public class ModalActivity : global::ElnoNix.Iam.InAppMessageActivity, global::ElnoNix.Iam.View.InAppButtonLayout.IButtonClickListener {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.iam.modal']/class[@name='ModalActivity']"
		internal static new IntPtr class_ref {
			// Hides the base class_ref so this level reports the JNI class handle of ModalActivity
			// itself, taken from _members.
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base Java.Lang.Object machinery this binding's
		/// Java class and managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether the
		/// new peer takes over the given reference.
		/// </summary>
		protected ModalActivity (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ModalActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the base call already bound this peer to a Java object, so
			// creating another one would leave two Java objects for one peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() creates the Java object for the runtime type, so a managed
				// subclass gets its own Java class instead of plain ModalActivity.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The handle is set before FinishCreateInstance runs the Java constructor, so
				// callbacks made during construction find this peer; TransferLocalRef lets the
				// peer take over the local reference.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache, null until the handler method is first asked for it.
		/// </summary>
		static Delegate? cb_getTemplate_Ljava_lang_String_;
		/// <summary>
		/// Named as the third Register argument on GetTemplate; the runtime calls it when wiring
		/// Java's getTemplate to a managed override.
		/// </summary>
		static Delegate GetGetTemplate_Ljava_lang_String_Handler ()
		{
			if (cb_getTemplate_Ljava_lang_String_ == null)
				cb_getTemplate_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetTemplate_Ljava_lang_String_);
			return cb_getTemplate_Ljava_lang_String_;
		}

		static int n_GetTemplate_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer because these handles are local references owned by the JNI call that
			// invoked this method.
			global::ElnoNix.Iam.Modal.ModalActivity __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Modal.ModalActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetTemplate (p0);
			return __ret;
		}

		/// <summary>
		/// StringDefAttribute limits p0 to one of the three template constants named on
		/// ModalDisplayContent.
		/// </summary>
		[global::Android.Runtime.Register ("getTemplate", "(Ljava/lang/String;)I", "GetGetTemplate_Ljava_lang_String_Handler")]
		protected virtual unsafe int GetTemplate ([global::Android.Runtime.StringDefAttribute (Type="ElnoNix.Iam.Modal.ModalDisplayContent", Fields=new string[] { "TemplateHeaderMediaBody", "TemplateMediaHeaderBody", "TemplateHeaderBodyMedia" })] string? p0)
		{
			// NewString makes a local Java string reference that the finally block deletes, even
			// when the Java method throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One stack slot per argument, valid only during this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getTemplate.(Ljava/lang/String;)I", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate? cb_normalizeTemplate_Lcom_elnonix_iam_modal_ModalDisplayContent_;
		static Delegate GetNormalizeTemplate_Lcom_elnonix_iam_modal_ModalDisplayContent_Handler ()
		{
			if (cb_normalizeTemplate_Lcom_elnonix_iam_modal_ModalDisplayContent_ == null)
				cb_normalizeTemplate_Lcom_elnonix_iam_modal_ModalDisplayContent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NormalizeTemplate_Lcom_elnonix_iam_modal_ModalDisplayContent_);
			return cb_normalizeTemplate_Lcom_elnonix_iam_modal_ModalDisplayContent_;
		}

		static IntPtr n_NormalizeTemplate_Lcom_elnonix_iam_modal_ModalDisplayContent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Iam.Modal.ModalActivity __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Modal.ModalActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Iam.Modal.ModalDisplayContent? p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Modal.ModalDisplayContent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a new local Java string, which is returned to the Java
			// caller.
			IntPtr __ret = JNIEnv.NewString (__this.NormalizeTemplate (p0));
			return __ret;
		}

		[global::Android.Runtime.Register ("normalizeTemplate", "(Lcom/elnonix/iam/modal/ModalDisplayContent;)Ljava/lang/String;", "GetNormalizeTemplate_Lcom_elnonix_iam_modal_ModalDisplayContent_Handler")]
		[return: global::Android.Runtime.StringDefAttribute (Type="ElnoNix.Iam.Modal.ModalDisplayContent", Fields=new string[] { "TemplateHeaderMediaBody", "TemplateMediaHeaderBody", "TemplateHeaderBodyMedia" })]
		protected virtual unsafe string? NormalizeTemplate (global::ElnoNix.Iam.Modal.ModalDisplayContent? p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null content object is sent as a zero handle, which Java sees as null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("normalizeTemplate.(Lcom/elnonix/iam/modal/ModalDisplayContent;)Ljava/lang/String;", this, __args);
			// TransferLocalRef lets GetString release the returned local reference after copying
			// the text into a managed string.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_onButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_;
		static Delegate GetOnButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_Handler ()
		{
			if (cb_onButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_ == null)
				cb_onButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_);
			return cb_onButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_;
		}

		static void n_OnButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::ElnoNix.Iam.Modal.ModalActivity __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Modal.ModalActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View? p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Both objects are looked up or wrapped without taking ownership of the caller's local
			// references.
			global::ElnoNix.Iam.ButtonInfo? p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.ButtonInfo> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnButtonClicked (p0, p1);
		}

		[global::Android.Runtime.Register ("onButtonClicked", "(Landroid/view/View;Lcom/elnonix/iam/ButtonInfo;)V", "GetOnButtonClicked_Landroid_view_View_Lcom_elnonix_iam_ButtonInfo_Handler")]
		public virtual unsafe void OnButtonClicked (global::Android.Views.View? p0, global::ElnoNix.Iam.ButtonInfo? p1)
		{
			// Two slots, one for the clicked View and one for the ButtonInfo; either may be null
			// and is then passed as a zero handle.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onButtonClicked.(Landroid/view/View;Lcom/elnonix/iam/ButtonInfo;)V", this, __args);
		}

		static Delegate? cb_onCreateMessage_Landroid_os_Bundle_;
		static Delegate GetOnCreateMessage_Landroid_os_Bundle_Handler ()
		{
			if (cb_onCreateMessage_Landroid_os_Bundle_ == null)
				cb_onCreateMessage_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCreateMessage_Landroid_os_Bundle_);
			return cb_onCreateMessage_Landroid_os_Bundle_;
		}

		static void n_OnCreateMessage_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Iam.Modal.ModalActivity __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Iam.Modal.ModalActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCreateMessage (p0);
		}

		/// <summary>
		/// Overrides the base activity hook by calling Java onCreateMessage with the optional
		/// Bundle.
		/// </summary>
		[global::Android.Runtime.Register ("onCreateMessage", "(Landroid/os/Bundle;)V", "GetOnCreateMessage_Landroid_os_Bundle_Handler")]
		protected override unsafe void OnCreateMessage (global::Android.OS.Bundle? p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onCreateMessage.(Landroid/os/Bundle;)V", this, __args);
		}

		/// <summary>
		/// One member table per type, keyed by the Java class name; every call here looks up its
		/// method by a "name.signature" string through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/iam/modal/ModalActivity", typeof (ModalActivity));
	}
}
