/*
 * Adapts the Java analytics listener interface to .NET events. When Java calls one of the three
 * On* methods, the matching handler field is invoked with the stored sender and a new EventArgs
 * wrapping the argument. The Java object is created in the constructor, so the instance can be
 * handed to Java as soon as it exists. If no handler is attached, the callback does nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Analytics {
	[global::Android.Runtime.Register ("mono/com/elnonix/analytics/AnalyticsListenerImplementor")]
	internal sealed class IAnalyticsListenerImplementor : global::Java.Lang.Object, global::ElnoNix.Analytics.IAnalyticsListener {

		/// <summary>
		/// Passed as the sender to every handler and fixed at construction.
		/// </summary>
		object sender;

		public IAnalyticsListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/analytics/AnalyticsListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<CustomEventAddedEventArgs> OnCustomEventAddedHandler;

		public void OnCustomEventAdded (global::ElnoNix.Analytics.CustomEvent p0)
		{
			// The field is copied to a local first, so a handler removed between the null check
			// and the call cannot cause a null invocation. The other two callbacks follow the same
			// pattern.
			var __h = OnCustomEventAddedHandler;
			if (__h != null)
				__h (sender, new CustomEventAddedEventArgs (p0));
		}

		public EventHandler<RegionEventAddedEventArgs> OnRegionEventAddedHandler;

		public void OnRegionEventAdded (global::ElnoNix.Location.RegionEvent p0)
		{
			var __h = OnRegionEventAddedHandler;
			if (__h != null)
				__h (sender, new RegionEventAddedEventArgs (p0));
		}

		public EventHandler<ScreenTrackedEventArgs> OnScreenTrackedHandler;

		public void OnScreenTracked (string p0)
		{
			var __h = OnScreenTrackedHandler;
			if (__h != null)
				__h (sender, new ScreenTrackedEventArgs (p0));
		}

		/// <summary>
		/// Returns true only when all three handler fields are null. A null argument throws
		/// NullReferenceException.
		/// </summary>
		internal static bool __IsEmpty (IAnalyticsListenerImplementor value)
		{
			return value.OnCustomEventAddedHandler == null && value.OnRegionEventAddedHandler == null && value.OnScreenTrackedHandler == null;
		}
	}
}
