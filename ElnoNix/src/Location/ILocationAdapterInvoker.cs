/*
 * Wraps a Java object that implements the LocationAdapter class so managed code can call its
 * methods, and lets Java call back into a managed implementation of the same interface.
 * Construction first checks the handle's type against a class reference resolved once for the
 * type. It then keeps a global reference to the object's own runtime class. Each outgoing method
 * resolves its JNI method ID against that class on first use, caches it per instance, packs its
 * arguments into a stack array and calls through JNIEnv. Incoming calls run the other way: a
 * static delegate, built once, reaches an n_ method that maps raw handles to managed wrappers and
 * forwards to the interface member.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Location
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.location']/class[@name='LocationAdapter']"
	[global::Android.Runtime.Register ("com/elnonix/location/LocationAdapter", DoNotGenerateAcw=true)]
	internal class ILocationAdapterInvoker : global::Java.Lang.Object, global::ElnoNix.Location.ILocationAdapter {

		/// <summary>
		/// Global JNI reference to the wrapped object's actual runtime class, which can be a
		/// subclass of LocationAdapter; every method ID lookup below resolves against it. It is
		/// zero after Dispose.
		/// </summary>
		nint class_ref;
		/// <summary>
		/// Gives the base class the per-instance runtime class held in class_ref, not the class
		/// found by name in java_class_ref.
		/// </summary>
		protected override nint ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Paired with ThresholdClass: the managed type tied to that Java class is this invoker.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ILocationAdapterInvoker); }
		}

		/// <summary>
		/// Maps a raw handle to a managed ILocationAdapter through the shared object lookup;
		/// transfer decides whether the returned wrapper takes over the reference passed in. It
		/// hides the base GetObject so callers get the interface type back.
		/// </summary>
		public static new global::ElnoNix.Location.ILocationAdapter? GetObject (nint handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Location.ILocationAdapter> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument of the base constructor, so the type check happens before any
		/// wrapper state exists. A handle whose object is not a LocationAdapter raises
		/// InvalidCastException naming its actual Java class, instead of producing a wrapper that
		/// fails on its first call.
		/// </summary>
		static nint Validate (nint handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"com.elnonix.location.LocationAdapter"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference before the base releases the instance handle. Zeroing
		/// the field after the delete keeps a second Dispose from deleting the same reference
		/// twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILocationAdapterInvoker (nint handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, valid only until the current native frame
			// returns. It is promoted to a global reference for the wrapper's lifetime, and the
			// local one is freed at once so it does not keep a slot in the local reference table.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static, so all instances share it: the delegate for incoming getRequestCode calls, null
		/// until its getter first runs.
		/// </summary>
		static Delegate? cb_getRequestCode;
		/// <summary>
		/// Builds the delegate around n_GetRequestCode on the first request and returns that same
		/// instance on every later request.
		/// </summary>
		static Delegate GetGetRequestCodeHandler ()
		{
			if (cb_getRequestCode == null)
				cb_getRequestCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRequestCode);
			return cb_getRequestCode;
		}

		/// <summary>
		/// Handles Java calling getRequestCode on an object implemented in managed code. It
		/// resolves the managed instance behind native__this with DoNotTransfer, since that
		/// reference belongs to the caller's JNI frame, and returns RequestCode as the JNI int.
		/// </summary>
		static int n_GetRequestCode (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.Location.ILocationAdapter __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Location.ILocationAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.RequestCode;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.location']/class[@name='LocationAdapter']/method[@name='getRequestCode' and count(parameter)=0]"
		public int RequestCode {
			get {
				if (id_getRequestCode == IntPtr.Zero)
					id_getRequestCode = JNIEnv.GetMethodID (class_ref, "getRequestCode", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getRequestCode);
			}
		}
		/// <summary>
		/// Cached JNI method ID for getRequestCode; zero until RequestCode is first read.
		/// </summary>
		IntPtr id_getRequestCode;

		/// <summary>
		/// Shared delegate for incoming cancelLocationUpdates calls; null until the getter below
		/// first runs.
		/// </summary>
		static Delegate? cb_cancelLocationUpdates_Landroid_content_Context_Landroid_app_PendingIntent_;
		static Delegate GetCancelLocationUpdates_Landroid_content_Context_Landroid_app_PendingIntent_Handler ()
		{
			if (cb_cancelLocationUpdates_Landroid_content_Context_Landroid_app_PendingIntent_ == null)
				cb_cancelLocationUpdates_Landroid_content_Context_Landroid_app_PendingIntent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CancelLocationUpdates_Landroid_content_Context_Landroid_app_PendingIntent_);
			return cb_cancelLocationUpdates_Landroid_content_Context_Landroid_app_PendingIntent_;
		}

		/// <summary>
		/// Converts the Context and PendingIntent handles to managed wrappers, in the order Java
		/// passed them, without taking over any reference, then forwards to the managed
		/// CancelLocationUpdates.
		/// </summary>
		static void n_CancelLocationUpdates_Landroid_content_Context_Landroid_app_PendingIntent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::ElnoNix.Location.ILocationAdapter __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Location.ILocationAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.PendingIntent? p1 = global::Java.Lang.Object.GetObject<global::Android.App.PendingIntent> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.CancelLocationUpdates (p0!, p1!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.location']/class[@name='LocationAdapter']/method[@name='cancelLocationUpdates' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.app.PendingIntent']]"
		public unsafe void CancelLocationUpdates (global::Android.Content.Context? p0, global::Android.App.PendingIntent? p1)
		{
			// The signature (Landroid/content/Context;Landroid/app/PendingIntent;)V lists two
			// object parameters and a void result. That is why the argument array below has
			// exactly two slots and the call uses CallVoidMethod.
			if (id_cancelLocationUpdates_Landroid_content_Context_Landroid_app_PendingIntent_ == IntPtr.Zero)
				id_cancelLocationUpdates_Landroid_content_Context_Landroid_app_PendingIntent_ = JNIEnv.GetMethodID (class_ref, "cancelLocationUpdates", "(Landroid/content/Context;Landroid/app/PendingIntent;)V");
			// The argument array lives on the stack only for the duration of this call. Slot order
			// must match the parameter order in the signature, with Context first.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_cancelLocationUpdates_Landroid_content_Context_Landroid_app_PendingIntent_, __args);
		}
		/// <summary>
		/// Per-instance cached method ID for cancelLocationUpdates; zero until the first call.
		/// </summary>
		IntPtr id_cancelLocationUpdates_Landroid_content_Context_Landroid_app_PendingIntent_;

		static Delegate? cb_connect_Landroid_content_Context_;
		static Delegate GetConnect_Landroid_content_Context_Handler ()
		{
			// Creates the incoming connect delegate once; later requests reuse it.
			if (cb_connect_Landroid_content_Context_ == null)
				cb_connect_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Connect_Landroid_content_Context_);
			return cb_connect_Landroid_content_Context_;
		}

		/// <summary>
		/// The boolean from the managed Connect goes straight back to Java as the JNI result.
		/// </summary>
		static bool n_Connect_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Location.ILocationAdapter __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Location.ILocationAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.Connect (p0!);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.location']/class[@name='LocationAdapter']/method[@name='connect' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		public unsafe bool Connect (global::Android.Content.Context? p0)
		{
			// In (Landroid/content/Context;)Z the Z marks a boolean result, hence
			// CallBooleanMethod. The single object parameter gives a one-slot argument array.
			if (id_connect_Landroid_content_Context_ == IntPtr.Zero)
				id_connect_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "connect", "(Landroid/content/Context;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_connect_Landroid_content_Context_, __args);
			return __ret;
		}
		/// <summary>
		/// Cached method ID for connect, filled on the first call.
		/// </summary>
		IntPtr id_connect_Landroid_content_Context_;

		static Delegate? cb_disconnect_Landroid_content_Context_;
		static Delegate GetDisconnect_Landroid_content_Context_Handler ()
		{
			if (cb_disconnect_Landroid_content_Context_ == null)
				cb_disconnect_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Disconnect_Landroid_content_Context_);
			return cb_disconnect_Landroid_content_Context_;
		}

		/// <summary>
		/// Resolves the managed adapter and its Context argument without taking over either
		/// reference, then forwards to Disconnect.
		/// </summary>
		static void n_Disconnect_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Location.ILocationAdapter __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Location.ILocationAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.Disconnect (p0!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.location']/class[@name='LocationAdapter']/method[@name='disconnect' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		public unsafe void Disconnect (global::Android.Content.Context? p0)
		{
			// Signature with one Context parameter and a void result; the one-slot array below
			// matches it.
			if (id_disconnect_Landroid_content_Context_ == IntPtr.Zero)
				id_disconnect_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "disconnect", "(Landroid/content/Context;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_disconnect_Landroid_content_Context_, __args);
		}
		IntPtr id_disconnect_Landroid_content_Context_;

		/// <summary>
		/// Shared delegate for incoming onSystemLocationProvidersChanged calls; null until first
		/// requested.
		/// </summary>
		static Delegate? cb_onSystemLocationProvidersChanged_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_;
		static Delegate GetOnSystemLocationProvidersChanged_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_Handler ()
		{
			if (cb_onSystemLocationProvidersChanged_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_ == null)
				cb_onSystemLocationProvidersChanged_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnSystemLocationProvidersChanged_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_);
			return cb_onSystemLocationProvidersChanged_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_;
		}

		/// <summary>
		/// The three handle arguments map in order to Context, LocationRequestOptions and
		/// PendingIntent before the call is forwarded to the managed adapter.
		/// </summary>
		static void n_OnSystemLocationProvidersChanged_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::ElnoNix.Location.ILocationAdapter __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Location.ILocationAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::ElnoNix.Location.LocationRequestOptions? p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.Location.LocationRequestOptions> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.PendingIntent? p2 = global::Java.Lang.Object.GetObject<global::Android.App.PendingIntent> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnSystemLocationProvidersChanged (p0!, p1!, p2!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.location']/class[@name='LocationAdapter']/method[@name='onSystemLocationProvidersChanged' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.elnonix.location.LocationRequestOptions'] and parameter[3][@type='android.app.PendingIntent']]"
		public unsafe void OnSystemLocationProvidersChanged (global::Android.Content.Context? p0, global::ElnoNix.Location.LocationRequestOptions? p1, global::Android.App.PendingIntent? p2)
		{
			// The signature has three object parameters and a void result, so the argument array
			// below is sized three, filled in that order.
			if (id_onSystemLocationProvidersChanged_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_ == IntPtr.Zero)
				id_onSystemLocationProvidersChanged_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_ = JNIEnv.GetMethodID (class_ref, "onSystemLocationProvidersChanged", "(Landroid/content/Context;Lcom/elnonix/location/LocationRequestOptions;Landroid/app/PendingIntent;)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod (Handle, id_onSystemLocationProvidersChanged_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_, __args);
		}
		IntPtr id_onSystemLocationProvidersChanged_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_;

		/// <summary>
		/// Shared delegate for incoming requestLocationUpdates calls, built on first request.
		/// </summary>
		static Delegate? cb_requestLocationUpdates_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_;
		static Delegate GetRequestLocationUpdates_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_Handler ()
		{
			if (cb_requestLocationUpdates_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_ == null)
				cb_requestLocationUpdates_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RequestLocationUpdates_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_);
			return cb_requestLocationUpdates_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_;
		}

		/// <summary>
		/// Same argument mapping as the providers-changed path: Context, options, then
		/// PendingIntent, none taken over.
		/// </summary>
		static void n_RequestLocationUpdates_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::ElnoNix.Location.ILocationAdapter __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Location.ILocationAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::ElnoNix.Location.LocationRequestOptions? p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.Location.LocationRequestOptions> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.PendingIntent? p2 = global::Java.Lang.Object.GetObject<global::Android.App.PendingIntent> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.RequestLocationUpdates (p0!, p1!, p2!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.location']/class[@name='LocationAdapter']/method[@name='requestLocationUpdates' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.elnonix.location.LocationRequestOptions'] and parameter[3][@type='android.app.PendingIntent']]"
		public unsafe void RequestLocationUpdates (global::Android.Content.Context? p0, global::ElnoNix.Location.LocationRequestOptions? p1, global::Android.App.PendingIntent? p2)
		{
			// Resolves the method ID on the first call and reuses it afterwards. The three slots
			// must follow the signature's parameter order.
			if (id_requestLocationUpdates_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_ == IntPtr.Zero)
				id_requestLocationUpdates_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_ = JNIEnv.GetMethodID (class_ref, "requestLocationUpdates", "(Landroid/content/Context;Lcom/elnonix/location/LocationRequestOptions;Landroid/app/PendingIntent;)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod (Handle, id_requestLocationUpdates_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_, __args);
		}
		IntPtr id_requestLocationUpdates_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_;

		/// <summary>
		/// Shared delegate for incoming requestSingleLocation calls, built on first request.
		/// </summary>
		static Delegate? cb_requestSingleLocation_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Lcom_elnonix_PendingResult_;
		static Delegate GetRequestSingleLocation_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Lcom_elnonix_PendingResult_Handler ()
		{
			if (cb_requestSingleLocation_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Lcom_elnonix_PendingResult_ == null)
				cb_requestSingleLocation_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Lcom_elnonix_PendingResult_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RequestSingleLocation_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Lcom_elnonix_PendingResult_);
			return cb_requestSingleLocation_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Lcom_elnonix_PendingResult_;
		}

		/// <summary>
		/// Same shape as the update request, except that the third handle maps to a PendingResult
		/// instead of a PendingIntent.
		/// </summary>
		static void n_RequestSingleLocation_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Lcom_elnonix_PendingResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::ElnoNix.Location.ILocationAdapter __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Location.ILocationAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::ElnoNix.Location.LocationRequestOptions? p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.Location.LocationRequestOptions> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::ElnoNix.PendingResult? p2 = global::Java.Lang.Object.GetObject<global::ElnoNix.PendingResult> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.RequestSingleLocation (p0!, p1!, p2!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.location']/class[@name='LocationAdapter']/method[@name='requestSingleLocation' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.elnonix.location.LocationRequestOptions'] and parameter[3][@type='com.elnonix.PendingResult']]"
		public unsafe void RequestSingleLocation (global::Android.Content.Context? p0, global::ElnoNix.Location.LocationRequestOptions? p1, global::ElnoNix.PendingResult? p2)
		{
			// The signature's third parameter is Lcom/elnonix/PendingResult;. A different class
			// there would make GetMethodID resolve a different method, or none at all.
			if (id_requestSingleLocation_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Lcom_elnonix_PendingResult_ == IntPtr.Zero)
				id_requestSingleLocation_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Lcom_elnonix_PendingResult_ = JNIEnv.GetMethodID (class_ref, "requestSingleLocation", "(Landroid/content/Context;Lcom/elnonix/location/LocationRequestOptions;Lcom/elnonix/PendingResult;)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod (Handle, id_requestSingleLocation_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Lcom_elnonix_PendingResult_, __args);
		}
		IntPtr id_requestSingleLocation_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Lcom_elnonix_PendingResult_;

		/// <summary>
		/// Looked up by class name once, when the type is initialised. Only Validate uses it, as
		/// the type every incoming handle must be an instance of.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/elnonix/location/LocationAdapter");
	}
}
