/*
 * Declares the C# face of a Java listener for notification events, so .NET code can be called back
 * when a notification is posted, opened or dismissed, or when one of its action buttons is
 * pressed.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push
{
	/// <summary>
	/// The Register attribute ties this interface to the Java type
	/// com/elnonix/push/NotificationListener, and its third argument names the Invoker type that
	/// wraps Java objects implementing it, so renaming or moving that type breaks the lookup.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/push/NotificationListener", "", "ElnoNix.Push.INotificationListenerInvoker")]
	public interface INotificationListener : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// The descriptor ends in V, so nothing is returned. The handler string names the connector
		/// that is looked up on the Invoker type.
		/// </summary>
		[global::Android.Runtime.Register ("onNotificationBackgroundAction", "(Lcom/elnonix/push/NotificationInfo;Lcom/elnonix/push/NotificationActionButtonInfo;)V", "GetOnNotificationBackgroundAction_Lcom_elnonix_push_NotificationInfo_Lcom_elnonix_push_NotificationActionButtonInfo_Handler:ElnoNix.Push.INotificationListenerInvoker, AirshipBindings.Android.Core")]
		void OnNotificationBackgroundAction (global::ElnoNix.Push.NotificationInfo p0, global::ElnoNix.Push.NotificationActionButtonInfo p1);

		[global::Android.Runtime.Register ("onNotificationDismissed", "(Lcom/elnonix/push/NotificationInfo;)V", "GetOnNotificationDismissed_Lcom_elnonix_push_NotificationInfo_Handler:ElnoNix.Push.INotificationListenerInvoker, AirshipBindings.Android.Core")]
		void OnNotificationDismissed (global::ElnoNix.Push.NotificationInfo p0);

		/// <summary>
		/// The descriptor ends in Z, so the Java caller receives a boolean. The descriptor and the
		/// C# signature must change together, or the method fails to bind at runtime.
		/// </summary>
		[global::Android.Runtime.Register ("onNotificationForegroundAction", "(Lcom/elnonix/push/NotificationInfo;Lcom/elnonix/push/NotificationActionButtonInfo;)Z", "GetOnNotificationForegroundAction_Lcom_elnonix_push_NotificationInfo_Lcom_elnonix_push_NotificationActionButtonInfo_Handler:ElnoNix.Push.INotificationListenerInvoker, AirshipBindings.Android.Core")]
		bool OnNotificationForegroundAction (global::ElnoNix.Push.NotificationInfo p0, global::ElnoNix.Push.NotificationActionButtonInfo p1);

		/// <summary>
		/// OnNotificationOpened also returns a Java boolean (Z), while the dismissed and posted
		/// callbacks return nothing.
		/// </summary>
		[global::Android.Runtime.Register ("onNotificationOpened", "(Lcom/elnonix/push/NotificationInfo;)Z", "GetOnNotificationOpened_Lcom_elnonix_push_NotificationInfo_Handler:ElnoNix.Push.INotificationListenerInvoker, AirshipBindings.Android.Core")]
		bool OnNotificationOpened (global::ElnoNix.Push.NotificationInfo p0);

		[global::Android.Runtime.Register ("onNotificationPosted", "(Lcom/elnonix/push/NotificationInfo;)V", "GetOnNotificationPosted_Lcom_elnonix_push_NotificationInfo_Handler:ElnoNix.Push.INotificationListenerInvoker, AirshipBindings.Android.Core")]
		void OnNotificationPosted (global::ElnoNix.Push.NotificationInfo p0);
		
	}
}
