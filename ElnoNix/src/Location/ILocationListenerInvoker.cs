/*
 * Wraps a Java object implementing the LocationListener class so managed code can call
 * onLocationChanged on it. It also routes Java calls on a managed listener back to its
 * OnLocationChanged. Construction checks the handle against a class found by name, then holds a
 * global reference to the object's runtime class for the method ID lookup.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Location
{
	[global::Android.Runtime.Register ("com/elnonix/location/LocationListener", DoNotGenerateAcw=true)]
	internal class ILocationListenerInvoker : global::Java.Lang.Object, global::ElnoNix.Location.ILocationListener {

		/// <summary>
		/// Global reference to the wrapped object's runtime class; set in the constructor, freed
		/// and zeroed in Dispose.
		/// </summary>
		nint class_ref;
		protected override nint ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ILocationListenerInvoker); }
		}

		public static new global::ElnoNix.Location.ILocationListener? GetObject (nint handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Location.ILocationListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor. It throws InvalidCastException, naming the object's
		/// actual class, when the handle is not a LocationListener.
		/// </summary>
		static nint Validate (nint handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"com.elnonix.location.LocationListener"));
			return handle;
		}

		/// <summary>
		/// Zeroing after the delete keeps a repeated Dispose from freeing the reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILocationListenerInvoker (nint handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Promotes the local class reference to a global one that outlives the current JNI
			// frame, then frees the local one.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onLocationChanged_Landroid_location_Location_;
		static Delegate GetOnLocationChanged_Landroid_location_Location_Handler ()
		{
			if (cb_onLocationChanged_Landroid_location_Location_ == null)
				cb_onLocationChanged_Landroid_location_Location_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnLocationChanged_Landroid_location_Location_);
			return cb_onLocationChanged_Landroid_location_Location_;
		}

		/// <summary>
		/// Both handles are looked up with DoNotTransfer because they belong to Java's calling
		/// frame; the location then goes to the managed listener.
		/// </summary>
		static void n_OnLocationChanged_Landroid_location_Location_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Location.ILocationListener __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Location.ILocationListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Locations.Location? p0 = global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnLocationChanged (p0!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.location']/class[@name='LocationListener']/method[@name='onLocationChanged' and count(parameter)=1 and parameter[1][@type='android.location.Location']]"
		public unsafe void OnLocationChanged (global::Android.Locations.Location? p0)
		{
			// Signature (Landroid/location/Location;)V takes one object argument and returns
			// nothing. The ID is resolved against class_ref on the first call and reused
			// afterwards.
			if (id_onLocationChanged_Landroid_location_Location_ == IntPtr.Zero)
				id_onLocationChanged_Landroid_location_Location_ = JNIEnv.GetMethodID (class_ref, "onLocationChanged", "(Landroid/location/Location;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onLocationChanged_Landroid_location_Location_, __args);
		}
		IntPtr id_onLocationChanged_Landroid_location_Location_;

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/elnonix/location/LocationListener");
	}
}
