/*
 * Maps the Java interface com/elnonix/push/InternalNotificationListener. Its one callback passes a
 * notification and the action button involved in the response, and
 * IInternalNotificationListenerImplementor turns that call into a managed event.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push {
	[global::Android.Runtime.Register ("com/elnonix/push/InternalNotificationListener", DoNotGenerateAcw=true)]
	public interface IInternalNotificationListener : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		[global::Android.Runtime.Register ("onNotificationResponse", "(Lcom/elnonix/push/NotificationInfo;Lcom/elnonix/push/NotificationActionButtonInfo;)V", "")]
		void OnNotificationResponse (global::ElnoNix.Push.NotificationInfo p0, global::ElnoNix.Push.NotificationActionButtonInfo p1);
	}
}
