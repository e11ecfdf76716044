using System;
using XA = Xamarin.Android;


namespace ElnoNix.Push {
	/// <summary>
	/// An interface responsible for abstracting out the different push providers.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/push/PushProvider", "", "ElnoNix.Push.IPushProviderInvoker")]
	public partial interface IPushProvider : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Gets the platform the push provider is powering.
		/// </summary>
		/// <value>The push platform.</value>
		int Platform { [global::Android.Runtime.Register ("getPlatform", "()I", "GetGetPlatformHandler:ElnoNix.Push.IPushProviderInvoker, PelroFen")] get; }


		/// <summary>
		/// Gets the registration token.
		/// </summary>
		/// <returns>The registration token.</returns>
		/// <param name="p0">The application context.</param>
		[global::Android.Runtime.Register ("getRegistrationToken", "(Landroid/content/Context;)Ljava/lang/String;", "GetGetRegistrationToken_Landroid_content_Context_Handler:ElnoNix.Push.IPushProviderInvoker, PelroFen")]
		string GetRegistrationToken(global::Android.Content.Context p0);

		/// <summary>
		/// Determines if the push provider is available.
		/// </summary>
		/// <returns><c>true</c> if the push provider is available, <c>false</c> otherwise.</returns>
		/// <param name="p0">The application context.</param>
		[global::Android.Runtime.Register ("isAvailable", "(Landroid/content/Context;)Z", "GetIsAvailable_Landroid_content_Context_Handler:ElnoNix.Push.IPushProviderInvoker, PelroFen")]
		bool IsAvailable(global::Android.Content.Context p0);

		/// <summary>
		/// Determines if the push provider is supported.
		/// </summary>
		/// <returns><c>true</c> if the push provider is supported, <c>false</c> otherwise.</returns>
		/// <param name="p0">The application context.</param>
		[global::Android.Runtime.Register ("isSupported", "(Landroid/content/Context;)Z", "GetIsSupported_Landroid_content_Context_Handler:ElnoNix.Push.IPushProviderInvoker, PelroFen")]
		bool IsSupported(global::Android.Content.Context p0);

		/// <summary>
		/// Checks whether a push was sent through this messaging service.
		/// </summary>
		/// <returns><c>true</c> if it is a message from this service, <c>false</c> otherwise.</returns>
		/// <param name="p0">The application context.</param>
		/// <param name="p1">The SDK instance.</param>
		/// <param name="p2">The push message.</param>
		[global::Android.Runtime.Register ("isElnoNixMessage", "(Landroid/content/Context;Lcom/elnonix/UAirship;Lcom/elnonix/push/PushMessage;)Z", "GetIsElnoNixMessage_Landroid_content_Context_Lcom_elnonix_UAirship_Lcom_elnonix_push_PushMessage_Handler:ElnoNix.Push.IPushProviderInvoker, PelroFen")]
		bool IsElnoNixMessage(global::Android.Content.Context p0, global::ElnoNix.UAirship p1, global::ElnoNix.Push.PushMessage p2);
	}
}
