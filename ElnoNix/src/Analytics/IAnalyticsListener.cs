using System;
using XA = Xamarin.Android;


namespace ElnoNix.Analytics {
/// <summary>
	/// Interface for a class that listens to when analytics related events are 
	/// added or finalized.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/analytics/AnalyticsListener", "", "ElnoNix.Analytics.IAnalyticsListenerInvoker")]
	public partial interface IAnalyticsListener : global::Android.Runtime.IJavaObject {
		/// <summary>
		/// Called when a custom event is added.
		/// </summary>
		/// <param name="p0">The instance of CustomEvent.</param>
		[global::Android.Runtime.Register ("onCustomEventAdded", "(Lcom/elnonix/analytics/CustomEvent;)V", "GetOnCustomEventAdded_Lcom_elnonix_analytics_CustomEvent_Handler:ElnoNix.Analytics.IAnalyticsListenerInvoker, PelroFen")]
		void OnCustomEventAdded(global::ElnoNix.Analytics.CustomEvent p0);

		/// <summary>
		/// Called when a region event is added.
		/// </summary>
		/// <param name="p0">The instance of RegionEvent.</param>
		[global::Android.Runtime.Register ("onRegionEventAdded", "(Lcom/elnonix/location/RegionEvent;)V", "GetOnRegionEventAdded_Lcom_elnonix_location_RegionEvent_Handler:ElnoNix.Analytics.IAnalyticsListenerInvoker, PelroFen")]
		void OnRegionEventAdded(global::ElnoNix.Location.RegionEvent p0);

		/// <summary>
		/// Called when a screen is tracked.
		/// </summary>
		/// <param name="p0">The screen name.</param>
		[global::Android.Runtime.Register ("onScreenTracked", "(Ljava/lang/String;)V", "GetOnScreenTracked_Ljava_lang_String_Handler:ElnoNix.Analytics.IAnalyticsListenerInvoker, PelroFen")]
		void OnScreenTracked(string p0);
	}
}
