/*
 * Turns Java location callbacks into a managed event. The implementor creates its own Java peer
 * object, and each onLocationChanged it receives is raised to Handler with the stored sender and
 * the location wrapped in LocationEventArgs.
 */
using Android.Runtime;

namespace ElnoNix.Location {
	public class LocationEventArgs : global::System.EventArgs {
		public LocationEventArgs (global::Android.Locations.Location p0)
		{
			this.p0 = p0;
		}

		public global::Android.Locations.Location P0 { get { return p0; } }
		global::Android.Locations.Location p0;
	}

	[global::Android.Runtime.Register ("mono/com/elnonix/location/LocationListenerImplementor")]
	internal sealed class ILocationListenerImplementor : global::Java.Lang.Object, global::ElnoNix.Location.ILocationListener {
		object sender;

		/// <summary>
		/// Creates the Java peer through its no-argument constructor, signature ()V.
		/// TransferLocalRef hands the new local reference to the base, and FinishCreateInstance
		/// completes construction on that handle.
		/// </summary>
		public ILocationListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/location/LocationListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public global::System.EventHandler<LocationEventArgs> Handler;

		public void OnLocationChanged (global::Android.Locations.Location p0)
		{
			// Copies the delegate first, so a handler removed between the null check and the call
			// cannot cause a null invocation. With no handler attached, the location is dropped.
			var __h = Handler;
			if (__h != null)
				__h (sender, new LocationEventArgs (p0));
		}

		internal static bool __IsEmpty (ILocationListenerImplementor value)
		{
			return value.Handler == null;
		}

	}
}
