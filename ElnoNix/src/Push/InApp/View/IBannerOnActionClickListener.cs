/*
 * Binds the banner's nested action click listener so that C# code can handle clicks on the
 * notification action buttons passed in from Java.
 */
using XA = Xamarin.Android;
using ElnoNix.Push.Notifications;

namespace ElnoNix.Push.InApp.View {
	[global::Android.Runtime.Register ("com/elnonix/push/iam/view/Banner$OnActionClickListener", "", "ElnoNix.Push.InApp.View.IBannerOnActionClickListenerInvoker")]
	public partial interface IBannerOnActionClickListener : global::Android.Runtime.IJavaObject {
		
		
		/// <summary>
		/// The $ in the registered Java name marks the nested class, and the signature passes one
		/// button and returns void.
		/// </summary>
		[global::Android.Runtime.Register ("onActionClick", "(Lcom/elnonix/push/notifications/NotificationActionButton;)V", "GetOnActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_Handler:ElnoNix.Push.InApp.View.IBannerOnActionClickListenerInvoker, PelroFen")]
		void OnActionClick (ElnoNix.Push.Notifications.NotificationActionButton p0);
	}
}
