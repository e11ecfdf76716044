/*
 * Lets managed code use a Java tag group editor object and lets Java reach managed overrides of
 * its methods. Each managed call turns its arguments into JNI values, invokes the Java method of
 * the same name through the shared _members table, frees the temporary references and wraps any
 * returned object. The mutating methods return a TagGroupsEditor, so calls can be chained. In the
 * other direction, each overridable Java method has a static n_ entry point, reached through a
 * cached delegate whose getter is named in the method's Register attribute. That entry point finds
 * the managed peer, converts the Java arguments and calls the virtual method.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']"
	[global::Android.Runtime.Register ("com/elnonix/push/TagGroupsEditor", DoNotGenerateAcw=true)]
	public class TagGroupsEditor : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI handle of the Java class, read from _members; `new` hides the base member of the
		/// same name so this type reports its own Java class instead of java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared _members table to the base class, so member lookups made through
		/// JniPeerMembers resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this type's Java class handle to the base class. It comes from _members, as
		/// class_ref does, so the two always agree.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass: the type that _members was created with, which is
		/// TagGroupsEditor itself and not the runtime type of a subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object rather than creating one. The transfer argument says
		/// whether the wrapper takes ownership of javaReference; the runtime uses this form when it
		/// hands an existing Java editor to managed code.
		/// </summary>
		protected TagGroupsEditor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/constructor[@name='TagGroupsEditor' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe TagGroupsEditor () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base is called with IntPtr.Zero, so Handle is normally still zero here. If a
			// handle is already attached, the Java object already exists and a second one would
			// replace it, so construction stops.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() is passed rather than typeof(TagGroupsEditor), so a managed subclass
				// is created under its own runtime type. TransferLocalRef makes this wrapper own
				// the new reference, and FinishCreateInstance completes construction only after
				// the handle is set, so these three calls must stay in this order.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to addTag. It is built on first request and reused afterwards,
		/// so the wrapper is created once per type rather than once per call.
		/// </summary>
		static Delegate cb_addTag_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of AddTag's Register attribute, so the runtime can fetch it
		/// when a managed subclass overrides AddTag and route Java calls to that override.
		/// </summary>
		static Delegate GetAddTag_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_addTag_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_addTag_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddTag_Ljava_lang_String_Ljava_lang_String_);
			return cb_addTag_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls addTag on an object with a managed peer. The peer and both strings
		/// are read with DoNotTransfer because those references belong to the Java caller. The
		/// result goes back as a new local reference. The `!` operators only silence nullability
		/// warnings and add no runtime check.
		/// </summary>
		static IntPtr n_AddTag_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.TagGroupsEditor? __ret = __this.AddTag (p0!, p1!);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='addTag' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("addTag", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/push/TagGroupsEditor;", "GetAddTag_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Push.TagGroupsEditor? AddTag (string p0, string p1)
		{
			// Each managed string becomes a new Java local reference. Both must stay alive until
			// the call returns and are freed in finally, so an exception from Java does not leave
			// them in the thread's limited local reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// stackalloc keeps the two-slot argument block off the heap. The block is valid
				// only during this call, which is why the method is unsafe.
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The method is looked up by this name plus JNI signature, so the key must match
				// the Java class and the Register attribute exactly.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("addTag.(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/push/TagGroupsEditor;", this, __args);
				// TransferLocalRef gives the returned local reference to the wrapper, which
				// releases it. A null Java result yields null.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to addTags, built lazily in the same way as the addTag
		/// one.
		/// </summary>
		static Delegate cb_addTags_Ljava_lang_String_Ljava_util_Set_;
#pragma warning disable 0169
		static Delegate GetAddTags_Ljava_lang_String_Ljava_util_Set_Handler ()
		{
			if (cb_addTags_Ljava_lang_String_Ljava_util_Set_ == null)
				cb_addTags_Ljava_lang_String_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddTags_Ljava_lang_String_Ljava_util_Set_);
			return cb_addTags_Ljava_lang_String_Ljava_util_Set_;
		}

		/// <summary>
		/// Works like the addTag entry point, except that the Java set is wrapped as an
		/// ICollection&lt;string&gt; with DoNotTransfer. Reads through p1 go to the Java set, and
		/// its reference stays with the caller.
		/// </summary>
		static IntPtr n_AddTags_Ljava_lang_String_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.ICollection<string>? p1 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer)!;
			global::ElnoNix.Push.TagGroupsEditor? __ret = __this.AddTags (p0!, p1!);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='addTags' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Set&lt;java.lang.String&gt;']]"
		[Register ("addTags", "(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/push/TagGroupsEditor;", "GetAddTags_Ljava_lang_String_Ljava_util_Set_Handler")]
		public virtual unsafe global::ElnoNix.Push.TagGroupsEditor? AddTags (string p0, global::System.Collections.Generic.ICollection<string>? p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The managed collection becomes a local reference to a java.util.Set to match the
			// (Ljava/lang/String;Ljava/util/Set;) signature. It is freed in finally together with
			// the string.
			IntPtr native_p1 = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (p1);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("addTags.(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/push/TagGroupsEditor;", this, __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached delegate for allowTagGroupChange. Its Func returns bool because the Java method
		/// returns a JNI boolean, not an object.
		/// </summary>
		static Delegate cb_allowTagGroupChange_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAllowTagGroupChange_Ljava_lang_String_Handler ()
		{
			if (cb_allowTagGroupChange_Ljava_lang_String_ == null)
				cb_allowTagGroupChange_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_AllowTagGroupChange_Ljava_lang_String_);
			return cb_allowTagGroupChange_Ljava_lang_String_;
		}

		/// <summary>
		/// Returns the boolean directly, so unlike the object-returning entry points no local
		/// reference is created for the result.
		/// </summary>
		static bool n_AllowTagGroupChange_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AllowTagGroupChange (p0!);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='allowTagGroupChange' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("allowTagGroupChange", "(Ljava/lang/String;)Z", "GetAllowTagGroupChange_Ljava_lang_String_Handler")]
		protected virtual unsafe bool AllowTagGroupChange (string p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Protected, so only subclasses call or override it. The Java boolean comes back
				// as a bool and nothing needs wrapping; only the argument string is freed.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("allowTagGroupChange.(Ljava/lang/String;)Z", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to apply; it is an Action because apply returns nothing.
		/// </summary>
		static Delegate cb_apply;
#pragma warning disable 0169
		static Delegate GetApplyHandler ()
		{
			if (cb_apply == null)
				cb_apply = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Apply);
			return cb_apply;
		}

		/// <summary>
		/// Apply takes no arguments, so the only work before the managed call is looking up the
		/// peer.
		/// </summary>
		static void n_Apply (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Apply ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='apply' and count(parameter)=0]"
		[Register ("apply", "()V", "GetApplyHandler")]
		public virtual unsafe void Apply ()
		{
			// With no arguments, null stands for an empty argument block. Nothing is returned and
			// nothing needs freeing.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("apply.()V", this, null);
		}

		/// <summary>
		/// Cached delegate for Java calls to onApply, which receives a list of TagGroupsMutation
		/// objects.
		/// </summary>
		static Delegate cb_onApply_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetOnApply_Ljava_util_List_Handler ()
		{
			if (cb_onApply_Ljava_util_List_ == null)
				cb_onApply_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnApply_Ljava_util_List_);
			return cb_onApply_Ljava_util_List_;
		}

		static void n_OnApply_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java list is wrapped as IList<TagGroupsMutation> without taking ownership.
			// Elements are turned into managed TagGroupsMutation wrappers as they are read, not
			// copied up front.
			global::System.Collections.Generic.IList<global::ElnoNix.Push.TagGroupsMutation>? p0 = global::Android.Runtime.JavaList<global::ElnoNix.Push.TagGroupsMutation>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnApply (p0!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='onApply' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.elnonix.push.TagGroupsMutation&gt;']]"
		[Register ("onApply", "(Ljava/util/List;)V", "GetOnApply_Ljava_util_List_Handler")]
		protected virtual unsafe void OnApply (global::System.Collections.Generic.IList<global::ElnoNix.Push.TagGroupsMutation>? p0)
		{
			// The managed list becomes a local java.util.List reference for the duration of the
			// call and is freed in finally, even if Java throws.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::ElnoNix.Push.TagGroupsMutation>.ToLocalJniHandle (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onApply.(Ljava/util/List;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to removeTag, built lazily like the others.
		/// </summary>
		static Delegate cb_removeTag_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemoveTag_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_removeTag_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_removeTag_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RemoveTag_Ljava_lang_String_Ljava_lang_String_);
			return cb_removeTag_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Mirrors the addTag entry point for removeTag, with the same ownership rules for the
		/// peer, the two strings and the returned editor.
		/// </summary>
		static IntPtr n_RemoveTag_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.TagGroupsEditor? __ret = __this.RemoveTag (p0!, p1!);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='removeTag' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("removeTag", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/push/TagGroupsEditor;", "GetRemoveTag_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Push.TagGroupsEditor? RemoveTag (string p0, string p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// Uses the same two-string marshalling as AddTag; only the Java method key
				// differs, and it must match this class's removeTag signature.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("removeTag.(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/push/TagGroupsEditor;", this, __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to removeTags.
		/// </summary>
		static Delegate cb_removeTags_Ljava_lang_String_Ljava_util_Set_;
#pragma warning disable 0169
		static Delegate GetRemoveTags_Ljava_lang_String_Ljava_util_Set_Handler ()
		{
			if (cb_removeTags_Ljava_lang_String_Ljava_util_Set_ == null)
				cb_removeTags_Ljava_lang_String_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RemoveTags_Ljava_lang_String_Ljava_util_Set_);
			return cb_removeTags_Ljava_lang_String_Ljava_util_Set_;
		}

		/// <summary>
		/// Mirrors the addTags entry point. The Java set is wrapped without ownership and the
		/// managed RemoveTags result is returned as a new local reference.
		/// </summary>
		static IntPtr n_RemoveTags_Ljava_lang_String_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.ICollection<string>? p1 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer)!;
			global::ElnoNix.Push.TagGroupsEditor? __ret = __this.RemoveTags (p0!, p1!);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='removeTags' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Set&lt;java.lang.String&gt;']]"
		[Register ("removeTags", "(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/push/TagGroupsEditor;", "GetRemoveTags_Ljava_lang_String_Ljava_util_Set_Handler")]
		public virtual unsafe global::ElnoNix.Push.TagGroupsEditor? RemoveTags (string p0, global::System.Collections.Generic.ICollection<string>? p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The collection is converted to a java.util.Set local reference and released in
			// finally with the string.
			IntPtr native_p1 = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (p1);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("removeTags.(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/push/TagGroupsEditor;", this, __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to setTag.
		/// </summary>
		static Delegate cb_setTag_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTag_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setTag_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setTag_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTag_Ljava_lang_String_Ljava_lang_String_);
			return cb_setTag_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Mirrors the addTag entry point for setTag, reading both strings without taking ownership
		/// of the caller's references.
		/// </summary>
		static IntPtr n_SetTag_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.TagGroupsEditor? __ret = __this.SetTag (p0!, p1!);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='setTag' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setTag", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/push/TagGroupsEditor;", "GetSetTag_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Push.TagGroupsEditor? SetTag (string p0, string p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// Same two-string call pattern as AddTag and RemoveTag, keyed to setTag's
				// signature. The wrapped result allows further chained calls.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setTag.(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/push/TagGroupsEditor;", this, __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to setTags.
		/// </summary>
		static Delegate cb_setTags_Ljava_lang_String_Ljava_util_Set_;
#pragma warning disable 0169
		static Delegate GetSetTags_Ljava_lang_String_Ljava_util_Set_Handler ()
		{
			if (cb_setTags_Ljava_lang_String_Ljava_util_Set_ == null)
				cb_setTags_Ljava_lang_String_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTags_Ljava_lang_String_Ljava_util_Set_);
			return cb_setTags_Ljava_lang_String_Ljava_util_Set_;
		}

		/// <summary>
		/// Mirrors the addTags entry point for setTags, wrapping the Java set as an
		/// ICollection&lt;string&gt;.
		/// </summary>
		static IntPtr n_SetTags_Ljava_lang_String_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.ICollection<string>? p1 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer)!;
			global::ElnoNix.Push.TagGroupsEditor? __ret = __this.SetTags (p0!, p1!);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='setTags' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Set&lt;java.lang.String&gt;']]"
		[Register ("setTags", "(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/push/TagGroupsEditor;", "GetSetTags_Ljava_lang_String_Ljava_util_Set_Handler")]
		public virtual unsafe global::ElnoNix.Push.TagGroupsEditor? SetTags (string p0, global::System.Collections.Generic.ICollection<string>? p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The collection is converted to a java.util.Set local reference for the call and
			// released in finally with the string.
			IntPtr native_p1 = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (p1);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setTags.(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/push/TagGroupsEditor;", this, __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Created once when the type is first used and shared by every instance. It binds the Java
		/// class name to TagGroupsEditor, and class_ref, the threshold members, the constructor and
		/// every method call above read from it.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/elnonix/push/TagGroupsEditor", typeof (TagGroupsEditor));
	}
}
