/*
 * Wraps a Java retail event template class so C# code can create it through static factory calls,
 * configure it with chained setters and turn it into an event with CreateEvent. Every call goes
 * through the shared static _members table, which resolves each Java method by a "name.signature"
 * key and invokes it over JNI. Strings and objects become JNI references on the way in, and
 * returned references are wrapped on the way out. Each overridable method comes with a static n_
 * callback and a lazily built delegate, so Java can call back into a managed subclass that
 * overrides it. The event name constants are bound by Register to Java fields of the same class.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Widget;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Net;

namespace ElnoNix.Analytics
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']"
	[global::Android.Runtime.Register ("com/elnonix/analytics/RetailEventTemplate", DoNotGenerateAcw=true)]
	public class RetailEventTemplate : global::Java.Lang.Object {
		/// <summary>
		/// Shared by every instance and every static call. It ties the Java class path to this
		/// managed type and resolves each __id key against that Java class. The class path string
		/// must match the Java class exactly, or every member lookup fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/elnonix/analytics/RetailEventTemplate", typeof (RetailEventTemplate));

		/// <summary>
		/// The runtime uses this to wrap an existing Java object. javaReference is the JNI handle,
		/// and transfer says whether this wrapper takes over that reference or only borrows it.
		/// There is no public constructor, so code outside subclasses gets instances from the
		/// static factories or from values returned by Java.
		/// </summary>
		protected RetailEventTemplate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Gives the base-class machinery the shared member table, so methods are resolved against
		/// this Java class rather than java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// JNI class handle of the bound Java type, read from the shared member table.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Resolves to exactly RetailEventTemplate. Each instance method compares the runtime type
		/// of this against it to choose between virtual and nonvirtual Java dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/field[@name='ADDED_TO_CART_EVENT']"
		[Register ("ADDED_TO_CART_EVENT")]
		public const string AddedToCartEvent = (string) "added_to_cart";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/field[@name='BROWSED_PRODUCT_EVENT']"
		[Register ("BROWSED_PRODUCT_EVENT")]
		public const string BrowsedProductEvent = (string) "browsed";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/field[@name='PURCHASED_EVENT']"
		[Register ("PURCHASED_EVENT")]
		public const string PurchasedEvent = (string) "purchased";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/field[@name='RETAIL_EVENT_TEMPLATE']"
		[Register ("RETAIL_EVENT_TEMPLATE")]
		public const string TemplateName = (string) "retail";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/field[@name='SHARED_PRODUCT_EVENT']"
		[Register ("SHARED_PRODUCT_EVENT")]
		public const string SharedProductEvent = (string) "shared_product";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/field[@name='STARRED_PRODUCT_EVENT']"
		[Register ("STARRED_PRODUCT_EVENT")]
		public const string StarredProductEvent = (string) "starred_product";

		/// <summary>
		/// Cached callback delegate for createEvent. It stays null until GetCreateEventHandler
		/// first runs and is reused after that.
		/// </summary>
		static Delegate cb_createEvent;

		/// <summary>
		/// Named in the Register attribute on CreateEvent, so the runtime calls it when it binds
		/// the native createEvent of a managed subclass's Java peer to managed code.
		/// </summary>
		static Delegate GetCreateEventHandler ()
		{
			// The delegate is built only on first request. JNINativeWrapper.CreateDelegate wraps
			// n_CreateEvent so that the runtime handles a managed exception thrown inside it,
			// instead of letting it unwind through Java frames.
			if (cb_createEvent == null)
				cb_createEvent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CreateEvent);
			return cb_createEvent;
		}

		/// <summary>
		/// Java calls this entry point when createEvent runs on a managed subclass's peer. jnienv
		/// is the JNI environment, native__this is the receiving Java object, and the return value
		/// is a JNI local reference handed back to Java.
		/// </summary>
		static IntPtr n_CreateEvent (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the Java caller still owns native__this. This step
			// only finds or creates the managed wrapper, which then dispatches to whatever
			// CreateEvent override the subclass defines.
			global::ElnoNix.Analytics.RetailEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle produces a fresh local reference for the result, and Java receives
			// it as the return value.
			return JNIEnv.ToLocalJniHandle (__this.CreateEvent ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='createEvent' and count(parameter)=0]"
		[Register ("createEvent", "()Lcom/elnonix/analytics/CustomEvent;", "GetCreateEventHandler")]
		public virtual unsafe global::ElnoNix.Analytics.CustomEvent CreateEvent ()
		{
			// Lookup key for the shared member table: the Java method name, a dot, then the JNI
			// descriptor. "()L...CustomEvent;" means no parameters and a CustomEvent return. Any
			// mismatch with the Java declaration makes the lookup fail when the call is made.
			const string __id = "createEvent.()Lcom/elnonix/analytics/CustomEvent;";
			try {

				// True only when this object is exactly RetailEventTemplate. A managed subclass
				// takes the else branch, so a base.CreateEvent() call from its override reaches
				// the Java body directly. A virtual call there would route back through
				// n_CreateEvent into the same override and recurse without end.
				if (((object) this).GetType () == ThresholdType) {
					// The virtual call lets a Java-side override of createEvent take effect.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the reference returned by the call to the new
					// wrapper, which releases it, so no JNI local reference is left behind.
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} else {
					// The nonvirtual call runs the Java RetailEventTemplate body itself and
					// ignores any override.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='newAddedToCartTemplate' and count(parameter)=0]"
		[Register ("newAddedToCartTemplate", "()Lcom/elnonix/analytics/RetailEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.RetailEventTemplate NewAddedToCartTemplate ()
		{
			// A static call has no receiver, so there is no virtual or nonvirtual choice. The
			// Register attribute names no handler because a static method cannot be overridden
			// from managed code.
			const string __id = "newAddedToCartTemplate.()Lcom/elnonix/analytics/RetailEventTemplate;";
			try {
				// Passing null as the argument pointer matches the empty parameter list in the
				// descriptor.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Wraps whatever object the Java factory returns and takes ownership of its local
				// reference.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='newBrowsedTemplate' and count(parameter)=0]"
		[Register ("newBrowsedTemplate", "()Lcom/elnonix/analytics/RetailEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.RetailEventTemplate NewBrowsedTemplate ()
		{
			// Same pattern as NewAddedToCartTemplate; only the Java method name in the key
			// differs.
			const string __id = "newBrowsedTemplate.()Lcom/elnonix/analytics/RetailEventTemplate;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='newPurchasedTemplate' and count(parameter)=0]"
		[Register ("newPurchasedTemplate", "()Lcom/elnonix/analytics/RetailEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.RetailEventTemplate NewPurchasedTemplate ()
		{
			// Same static-call pattern, with the key selecting the Java newPurchasedTemplate
			// factory.
			const string __id = "newPurchasedTemplate.()Lcom/elnonix/analytics/RetailEventTemplate;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='newSharedProductTemplate' and count(parameter)=0]"
		[Register ("newSharedProductTemplate", "()Lcom/elnonix/analytics/RetailEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.RetailEventTemplate NewSharedProductTemplate ()
		{
			// Zero-argument overload. The two-string overload below is a separate Java method,
			// told apart by its descriptor rather than its name.
			const string __id = "newSharedProductTemplate.()Lcom/elnonix/analytics/RetailEventTemplate;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='newSharedProductTemplate' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("newSharedProductTemplate", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.RetailEventTemplate NewSharedProductTemplate (string p0, string p1)
		{
			// The descriptor lists two java.lang.String parameters, so this key differs from the
			// zero-argument overload even though the name is the same.
			const string __id = "newSharedProductTemplate.(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;";
			// Both strings are converted before the try block. Each conversion yields a JNI local
			// reference that this method owns and must delete.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				// The argument array lives on the stack only for this synchronous call, so nothing
				// is allocated on the managed heap. Its length must equal the parameter count in
				// the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// Arguments go in declaration order: p0 is the first Java parameter and p1 the
				// second.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so both string references are released on
				// every path. The result reference is not deleted here because the returned
				// wrapper already owns it.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='newStarredProductTemplate' and count(parameter)=0]"
		[Register ("newStarredProductTemplate", "()Lcom/elnonix/analytics/RetailEventTemplate;", "")]
		public static unsafe global::ElnoNix.Analytics.RetailEventTemplate NewStarredProductTemplate ()
		{
			// The last static factory uses the same pattern, keyed to newStarredProductTemplate.
			const string __id = "newStarredProductTemplate.()Lcom/elnonix/analytics/RetailEventTemplate;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='setBrand' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setBrand", "(Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;", "GetSetBrand_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.RetailEventTemplate SetBrand (string p0)
		{
			// The descriptor's return type is RetailEventTemplate, which lets setter calls be
			// chained. The wrapper returned stands for whatever object Java hands back.
			const string __id = "setBrand.(Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;";
			// Local reference for the brand string, released in the finally block after the call.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// Single-slot argument array holding the string reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Same dispatch choice as in CreateEvent. The exact type calls virtually, while a
				// managed subclass calls the Java body nonvirtually to avoid recursing through
				// n_SetBrand_Ljava_lang_String_.
				if (((object) this).GetType () == ThresholdType) {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} else {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
				// Releases the argument reference on both the normal path and the exception path.
				// The result's reference belongs to the returned wrapper and is not affected.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached callback delegate for setBrand, built on first request.
		/// </summary>
		static Delegate cb_setBrand_Ljava_lang_String_;

		/// <summary>
		/// Named by the Register attribute on SetBrand. The Func signature takes the JNI
		/// environment, the Java receiver and the string handle, and returns a handle.
		/// </summary>
		static Delegate GetSetBrand_Ljava_lang_String_Handler ()
		{
			if (cb_setBrand_Ljava_lang_String_ == null)
				cb_setBrand_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBrand_Ljava_lang_String_);
			return cb_setBrand_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this when setBrand is invoked on a managed subclass's peer. native_p0 is a
		/// borrowed reference to the Java string argument.
		/// </summary>
		static IntPtr n_SetBrand_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Finds the managed wrapper for the receiving Java object without taking ownership of
			// the caller's reference.
			global::ElnoNix.Analytics.RetailEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the Java string into a managed string. DoNotTransfer leaves the caller's
			// reference untouched.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// This is a virtual call on the managed side, so the subclass override of SetBrand
			// runs. Its result goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.SetBrand (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='setCategory' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCategory", "(Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;", "GetSetCategory_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.RetailEventTemplate SetCategory (string p0)
		{
			// Same string-argument pattern as SetBrand, keyed to the Java setCategory method.
			const string __id = "setCategory.(Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				if (((object) this).GetType () == ThresholdType) {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} else {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback delegate for setCategory, created lazily by the handler below.
		/// </summary>
		static Delegate cb_setCategory_Ljava_lang_String_;

		static Delegate GetSetCategory_Ljava_lang_String_Handler ()
		{
			if (cb_setCategory_Ljava_lang_String_ == null)
				cb_setCategory_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCategory_Ljava_lang_String_);
			return cb_setCategory_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed bridge for setCategory, mirroring n_SetBrand_Ljava_lang_String_ with
		/// SetCategory as the target.
		/// </summary>
		static IntPtr n_SetCategory_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.RetailEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCategory (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='setDescription' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setDescription", "(Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;", "GetSetDescription_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.RetailEventTemplate SetDescription (string p0)
		{
			// setDescription follows the same pattern; the string reference created below is
			// deleted in finally.
			const string __id = "setDescription.(Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				if (((object) this).GetType () == ThresholdType) {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} else {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback delegate for setDescription, cached after it is first created.
		/// </summary>
		static Delegate cb_setDescription_Ljava_lang_String_;

		static Delegate GetSetDescription_Ljava_lang_String_Handler ()
		{
			if (cb_setDescription_Ljava_lang_String_ == null)
				cb_setDescription_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDescription_Ljava_lang_String_);
			return cb_setDescription_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setDescription: wrap the Java receiver, read the string, call the managed
		/// override, and return a new local reference.
		/// </summary>
		static IntPtr n_SetDescription_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.RetailEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetDescription (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='setId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setId", "(Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;", "GetSetId_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.RetailEventTemplate SetId (string p0)
		{
			// setId uses the identical string-argument pattern; only the key differs.
			const string __id = "setId.(Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				if (((object) this).GetType () == ThresholdType) {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} else {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback delegate for setId.
		/// </summary>
		static Delegate cb_setId_Ljava_lang_String_;

		static Delegate GetSetId_Ljava_lang_String_Handler ()
		{
			if (cb_setId_Ljava_lang_String_ == null)
				cb_setId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetId_Ljava_lang_String_);
			return cb_setId_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge that routes Java setId invocations to the managed SetId.
		/// </summary>
		static IntPtr n_SetId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.RetailEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetId (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='setNewItem' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setNewItem", "(Z)Lcom/elnonix/analytics/RetailEventTemplate;", "GetSetNewItem_ZHandler")]
		public virtual unsafe global::ElnoNix.Analytics.RetailEventTemplate SetNewItem (bool p0)
		{
			// The "(Z)" descriptor marks a Java boolean parameter. A primitive needs no JNI
			// reference, so the finally block has nothing to release.
			const string __id = "setNewItem.(Z)Lcom/elnonix/analytics/RetailEventTemplate;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool goes straight into the argument slot as a JNI boolean value.
				__args [0] = new JniArgumentValue (p0);
				if (((object) this).GetType () == ThresholdType) {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} else {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for setNewItem. Its Func type has bool in the argument position
		/// instead of a handle.
		/// </summary>
		static Delegate cb_setNewItem_Z;

		static Delegate GetSetNewItem_ZHandler ()
		{
			if (cb_setNewItem_Z == null)
				cb_setNewItem_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetNewItem_Z);
			return cb_setNewItem_Z;
		}

		/// <summary>
		/// Java passes the boolean by value, so nothing needs converting before SetNewItem is
		/// called.
		/// </summary>
		static IntPtr n_SetNewItem_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::ElnoNix.Analytics.RetailEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetNewItem (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='setTransactionId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTransactionId", "(Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;", "GetSetTransactionId_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.RetailEventTemplate SetTransactionId (string p0)
		{
			// setTransactionId uses the same string-argument pattern, including the local
			// reference released in finally.
			const string __id = "setTransactionId.(Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				if (((object) this).GetType () == ThresholdType) {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} else {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback delegate for setTransactionId.
		/// </summary>
		static Delegate cb_setTransactionId_Ljava_lang_String_;

		static Delegate GetSetTransactionId_Ljava_lang_String_Handler ()
		{
			if (cb_setTransactionId_Ljava_lang_String_ == null)
				cb_setTransactionId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTransactionId_Ljava_lang_String_);
			return cb_setTransactionId_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setTransactionId, mirroring the other string setters.
		/// </summary>
		static IntPtr n_SetTransactionId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.RetailEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetTransactionId (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("setValue", "(D)Lcom/elnonix/analytics/RetailEventTemplate;", "GetSetValue_DHandler")]
		public virtual unsafe global::ElnoNix.Analytics.RetailEventTemplate SetValue (double p0)
		{
			// First of four SetValue overloads, each bound to a different Java setValue by its
			// descriptor: "(D)" double here, then "(I)" int, String and BigDecimal. C# overload
			// resolution picks by the argument's static type. SetValue(5) reaches the int version,
			// SetValue(5.0) the double version, and a float argument converts implicitly to
			// double.
			const string __id = "setValue.(D)Lcom/elnonix/analytics/RetailEventTemplate;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The double goes into the slot as a JNI double, with no conversion and no
				// reference.
				__args [0] = new JniArgumentValue (p0);
				if (((object) this).GetType () == ThresholdType) {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} else {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for the double overload. Each overload keeps its own field and handler
		/// because the Register attribute ties a handler to one descriptor.
		/// </summary>
		static Delegate cb_setValue_D;

		static Delegate GetSetValue_DHandler ()
		{
			if (cb_setValue_D == null)
				cb_setValue_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetValue_D);
			return cb_setValue_D;
		}

		/// <summary>
		/// Bridge for Java calls to setValue(double) on a managed subclass's peer.
		/// </summary>
		static IntPtr n_SetValue_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::ElnoNix.Analytics.RetailEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetValue (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setValue", "(I)Lcom/elnonix/analytics/RetailEventTemplate;", "GetSetValue_IHandler")]
		public virtual unsafe global::ElnoNix.Analytics.RetailEventTemplate SetValue (int p0)
		{
			// The "(I)" key selects the Java int overload. A C# int is 32 bits like a Java int, so
			// values pass through unchanged.
			const string __id = "setValue.(I)Lcom/elnonix/analytics/RetailEventTemplate;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Primitive int argument, so there is nothing to release afterwards.
				__args [0] = new JniArgumentValue (p0);
				if (((object) this).GetType () == ThresholdType) {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} else {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for the int overload.
		/// </summary>
		static Delegate cb_setValue_I;

		static Delegate GetSetValue_IHandler ()
		{
			if (cb_setValue_I == null)
				cb_setValue_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetValue_I);
			return cb_setValue_I;
		}

		/// <summary>
		/// Bridge for setValue(int). The managed call binds to the int overload through the static
		/// type of p0.
		/// </summary>
		static IntPtr n_SetValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::ElnoNix.Analytics.RetailEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetValue (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setValue", "(Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;", "GetSetValue_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.RetailEventTemplate SetValue (string p0)
		{
			// String overload: the value is sent as a Java string, with a local reference created
			// here and deleted in finally.
			const string __id = "setValue.(Ljava/lang/String;)Lcom/elnonix/analytics/RetailEventTemplate;";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				if (((object) this).GetType () == ThresholdType) {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} else {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback delegate for the String overload.
		/// </summary>
		static Delegate cb_setValue_Ljava_lang_String_;

		static Delegate GetSetValue_Ljava_lang_String_Handler ()
		{
			if (cb_setValue_Ljava_lang_String_ == null)
				cb_setValue_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetValue_Ljava_lang_String_);
			return cb_setValue_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setValue(String). The managed call binds to the string overload because p0 is
		/// declared as string.
		/// </summary>
		static IntPtr n_SetValue_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.RetailEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetValue (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.analytics']/class[@name='RetailEventTemplate']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='java.math.BigDecimal']]"
		[Register ("setValue", "(Ljava/math/BigDecimal;)Lcom/elnonix/analytics/RetailEventTemplate;", "GetSetValue_Ljava_math_BigDecimal_Handler")]
		public virtual unsafe global::ElnoNix.Analytics.RetailEventTemplate SetValue (global::Java.Math.BigDecimal p0)
		{
			// The BigDecimal overload takes an existing Java object, so no new reference is
			// created and the finally block stays empty.
			const string __id = "setValue.(Ljava/math/BigDecimal;)Lcom/elnonix/analytics/RetailEventTemplate;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument becomes a zero handle, which Java receives as null. Otherwise
				// the wrapper's own handle is borrowed and stays owned by the caller's BigDecimal.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				if (((object) this).GetType () == ThresholdType) {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} else {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for the BigDecimal overload.
		/// </summary>
		static Delegate cb_setValue_Ljava_math_BigDecimal_;

		static Delegate GetSetValue_Ljava_math_BigDecimal_Handler ()
		{
			if (cb_setValue_Ljava_math_BigDecimal_ == null)
				cb_setValue_Ljava_math_BigDecimal_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetValue_Ljava_math_BigDecimal_);
			return cb_setValue_Ljava_math_BigDecimal_;
		}

		/// <summary>
		/// Bridge for setValue(BigDecimal) calls coming from Java.
		/// </summary>
		static IntPtr n_SetValue_Ljava_math_BigDecimal_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Analytics.RetailEventTemplate __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.RetailEventTemplate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Java BigDecimal without taking ownership of the caller's
			// reference.
			global::Java.Math.BigDecimal p0 = global::Java.Lang.Object.GetObject<global::Java.Math.BigDecimal> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the wrapper to the managed BigDecimal overload and hands Java a new local
			// reference to the result.
			return JNIEnv.ToLocalJniHandle (__this.SetValue (p0));
		}
	}
}
