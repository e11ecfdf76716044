/*
 * Binds the Java NotificationProvider interface, which builds Android notifications from push
 * messages. OnCreateNotificationArguments returns a NotificationArguments from a Context and a
 * PushMessage. That same arguments type is the input to OnCreateNotification and
 * OnNotificationCreated, so one value can be carried through all three calls.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push.Notifications
{
	[global::Android.Runtime.Register ("com/elnonix/push/notifications/NotificationProvider", "", "ElnoNix.Push.Notifications.INotificationProviderInvoker")]
	public interface INotificationProvider : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// This method returns a NotificationResult wrapper, not the Android Notification itself.
		/// </summary>
		[global::Android.Runtime.Register ("onCreateNotification", "(Landroid/content/Context;Lcom/elnonix/push/notifications/NotificationArguments;)Lcom/elnonix/push/notifications/NotificationResult;", "GetOnCreateNotification_Landroid_content_Context_Lcom_elnonix_push_notifications_NotificationArguments_Handler:ElnoNix.Push.Notifications.INotificationProviderInvoker, AirshipBindings.Android.Core")]
		global::ElnoNix.Push.Notifications.NotificationResult OnCreateNotification (global::Android.Content.Context p0, global::ElnoNix.Push.Notifications.NotificationArguments p1);

		/// <summary>
		/// This is the only member that takes the PushMessage, so data from the message reaches the
		/// other two only through the arguments built here.
		/// </summary>
		[global::Android.Runtime.Register ("onCreateNotificationArguments", "(Landroid/content/Context;Lcom/elnonix/push/PushMessage;)Lcom/elnonix/push/notifications/NotificationArguments;", "GetOnCreateNotificationArguments_Landroid_content_Context_Lcom_elnonix_push_PushMessage_Handler:ElnoNix.Push.Notifications.INotificationProviderInvoker, AirshipBindings.Android.Core")]
		global::ElnoNix.Push.Notifications.NotificationArguments OnCreateNotificationArguments (global::Android.Content.Context p0, global::ElnoNix.Push.PushMessage p1);

		/// <summary>
		/// Returns nothing (V). It receives the android/app/Notification object together with the
		/// arguments passed alongside it.
		/// </summary>
		[global::Android.Runtime.Register ("onNotificationCreated", "(Landroid/content/Context;Landroid/app/Notification;Lcom/elnonix/push/notifications/NotificationArguments;)V", "GetOnNotificationCreated_Landroid_content_Context_Landroid_app_Notification_Lcom_elnonix_push_notifications_NotificationArguments_Handler:ElnoNix.Push.Notifications.INotificationProviderInvoker, AirshipBindings.Android.Core")]
		void OnNotificationCreated (global::Android.Content.Context p0, global::Android.App.Notification p1, global::ElnoNix.Push.Notifications.NotificationArguments p2);
		
	}
}
