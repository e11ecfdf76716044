/*
 * Binds the Java PushTokenListener interface, whose single callback hands C# code an updated push
 * token as a string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push
{
	[global::Android.Runtime.Register ("com/elnonix/push/PushTokenListener", "", "ElnoNix.Push.IPushTokenListenerInvoker")]
	public interface IPushTokenListener : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// The Java String parameter arrives already converted to a C# string.
		/// </summary>
		[global::Android.Runtime.Register ("onPushTokenUpdated", "(Ljava/lang/String;)V", "GetOnPushTokenUpdated_Ljava_lang_String_Handler:ElnoNix.Push.IPushTokenListenerInvoker, AirshipBindings.Android.Core")]
		void OnPushTokenUpdated (string p0);
		
	}
}
