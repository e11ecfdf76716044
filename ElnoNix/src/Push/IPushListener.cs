/*
 * Binds the Java PushListener interface, so C# code is called back when a push message arrives,
 * with a boolean passed alongside the message.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push
{
	[global::Android.Runtime.Register ("com/elnonix/push/PushListener", "", "ElnoNix.Push.IPushListenerInvoker")]
	public interface IPushListener : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// The Z inside the descriptor maps the second parameter to a Java boolean.
		/// </summary>
		[global::Android.Runtime.Register ("onPushReceived", "(Lcom/elnonix/push/PushMessage;Z)V", "GetOnPushReceived_Lcom_elnonix_push_PushMessage_ZHandler:ElnoNix.Push.IPushListenerInvoker, AirshipBindings.Android.Core")]
		void OnPushReceived (global::ElnoNix.Push.PushMessage p0, bool p1);
		
	}
}
