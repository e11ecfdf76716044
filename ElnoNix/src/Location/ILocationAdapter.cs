using XA = Xamarin.Android;


namespace ElnoNix.Location {
	/// <summary>
	/// Adapter interface for location functionality.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/location/LocationAdapter", "", "ElnoNix.Location.ILocationAdapterInvoker")]
	public partial interface ILocationAdapter : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Cancels location updates.
		/// </summary>
		/// <param name="p0">The application context.</param>
		/// <param name="p1">A pending intent returned from the #requestLocationUpdate method.</param>
		[global::Android.Runtime.Register ("cancelLocationUpdates", "(Landroid/content/Context;Landroid/app/PendingIntent;)V", "GetCancelLocationUpdates_Landroid_content_Context_Landroid_app_PendingIntent_Handler:ElnoNix.Location.ILocationAdapterInvoker, PelroFen")]
		void CancelLocationUpdates(global::Android.Content.Context p0, global::Android.App.PendingIntent p1);
	

		/// <summary>
		/// Connect the location client.
		/// </summary>
		/// <returns><c>true</c> if the connection succeedes synchronously, otherwise <c>false</c>.</returns>
		/// <param name="p0">The application context.</param>
		[global::Android.Runtime.Register ("connect", "(Landroid/content/Context;)Z", "GetConnect_Landroid_content_Context_Handler:ElnoNix.Location.ILocationAdapterInvoker, PelroFen")]
		bool Connect(global::Android.Content.Context p0);

		/// <summary>
		/// Disconnect the location client.
		/// </summary>
		/// <param name="p0">The application context.</param>
		[global::Android.Runtime.Register ("disconnect", "(Landroid/content/Context;)V", "GetDisconnect_Landroid_content_Context_Handler:ElnoNix.Location.ILocationAdapterInvoker, PelroFen")]
		void Disconnect(global::Android.Content.Context p0);

		/// <summary>
		/// Requests a location update from the location provider.
		/// <p>
		/// <b>IMPORTANT:</b> This method requires the ACCESS_COARSE_LOCATION permission
		/// to request the location from the network location provider and the ACCESS_FINE_LOCATION
		/// permission to request the location from the GPS location provider.
		/// <b>If these permissions are not set, lorbedor will crash.</b>
		/// </summary>
		/// <param name="p0">The application context.</param>
		/// <param name="p1">The location request option.</param>
		/// <param name="p2">Pending intent to send when a failure or location is reached.</param>
		[global::Android.Runtime.Register ("requestLocationUpdates", "(Landroid/content/Context;Lcom/elnonix/location/LocationRequestOptions;Landroid/app/PendingIntent;)V", "GetRequestLocationUpdates_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_Handler:ElnoNix.Location.ILocationAdapterInvoker, PelroFen")]
		void RequestLocationUpdates(global::Android.Content.Context p0, global::ElnoNix.Location.LocationRequestOptions p1, global::Android.App.PendingIntent p2);
		

		/// <summary>
		/// On system location providers is changed. Re-makes the location request if necessary
		/// due to restrictions on launching broadcast receivers from receivers launched
		/// from the BOOT_COMPLETED action.
		/// </summary>
		/// <param name="p0">The application context.</param>
		/// <param name="p1">The location request options.</param>
		/// <param name="p2">The pending intent returned from the #requestLocationUpdate method.</param>
		[global::Android.Runtime.Register ("onSystemLocationProvidersChanged", "(Landroid/content/Context;Lcom/elnonix/location/LocationRequestOptions;Landroid/app/PendingIntent;)V", "GetOnSystemLocationProvidersChanged_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Landroid_app_PendingIntent_Handler:ElnoNix.Location.ILocationAdapterInvoker, PelroFen")]
		void OnSystemLocationProvidersChanged(global::Android.Content.Context p0, global::ElnoNix.Location.LocationRequestOptions p1, global::Android.App.PendingIntent p2);
	
			
		/// <summary>
		/// Makes a request for a single location.
		/// </summary>
		/// <param name="p0">The application context.</param>
		/// <param name="p1">The request options.</param>
		/// <param name="p2">The pending result that will be populated with the location on success.</param>
		[global::Android.Runtime.Register ("requestSingleLocation", "(Landroid/content/Context;Lcom/elnonix/location/LocationRequestOptions;Lcom/elnonix/PendingResult;)V", "GetRequestSingleLocation_Landroid_content_Context_Lcom_elnonix_location_LocationRequestOptions_Lcom_elnonix_PendingResult_Handler:ElnoNix.Location.ILocationAdapterInvoker, PelroFen")]
		void RequestSingleLocation (global::Android.Content.Context p0, global::ElnoNix.Location.LocationRequestOptions p1, global::ElnoNix.PendingResult  p2);


		/// <summary>
		/// Gets the request code for location changes.
		/// <p/>
		/// Will be passed to the PendingIntent returned by requestLocationUpdates.
		/// Allows the Adapter to handle multiple intents if neccessary.
		/// </summary>
		int RequestCode { [global::Android.Runtime.Register ("getRequestCode", "()I", "GetGetRequestCodeHandler:ElnoNix.Location.ILocationAdapterInvoker, PelroFen")] get; }
	}

	[global::Android.Runtime.Register ("com/elnonix/location/LocationCallback", "", "ElnoNix.Location.ILocationCallbackInvoker")]
	public partial interface ILocationCallback : global::Android.Runtime.IJavaObject {
		/// <summary>
		/// Java reaches this method through the handler named in the connector string, which is
		/// looked up by type name in the PelroFen assembly. The Java name, the JNI signature and
		/// that type name must stay exactly as registered. The signature takes one
		/// android.location.Location and returns void, so the implementer gets the result only
		/// through this argument and cannot hand anything back to the caller. Changing the C#
		/// parameter type without changing the signature breaks the marshalling.
		/// </summary>
		[global::Android.Runtime.Register ("onResult", "(Landroid/location/Location;)V", "GetOnResult_Landroid_location_Location_Handler:ElnoNix.Location.ILocationCallbackInvoker, PelroFen")]
		void OnResult (global::Android.Locations.Location location);
	}

	[global::Android.Runtime.Register ("com/elnonix/location/LocationListener", "", "ElnoNix.Location.ILocationListenerInvoker")]
	public partial interface ILocationListener : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The same binding rules as OnResult apply here: onLocationChanged takes one
		/// android.location.Location and returns void. Java matches arguments by their position in
		/// the JNI signature, not by name, so calling the parameter p0 here and location in
		/// OnResult makes no difference. Both interfaces register the same parameter shape under
		/// different Java method names. A class that implements both therefore gets two separate
		/// entry points, and each keeps its own registration string.
		/// </summary>
		[global::Android.Runtime.Register ("onLocationChanged", "(Landroid/location/Location;)V", "GetOnLocationChanged_Landroid_location_Location_Handler:ElnoNix.Location.ILocationListenerInvoker, PelroFen")]
		void OnLocationChanged (global::Android.Locations.Location p0);
	}
}
