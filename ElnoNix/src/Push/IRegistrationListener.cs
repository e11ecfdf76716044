/*
 * Binds the Java RegistrationListener interface, which reports channel creation, channel updates
 * and push token updates, each as a single string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push
{
	/// <summary>
	/// The Obsolete mark makes every use of this interface raise a build warning.
	/// IPushTokenListener offers the same onPushTokenUpdated signature without that mark.
	/// </summary>
	[Obsolete ("This class is obsoleted in this android platform")]
	[global::Android.Runtime.Register ("com/elnonix/push/RegistrationListener", "", "ElnoNix.Push.IRegistrationListenerInvoker")]
	public interface IRegistrationListener : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// Each member carries its own Obsolete mark as well as the one on the interface.
		/// </summary>
		[global::Android.Runtime.Register ("onChannelCreated", "(Ljava/lang/String;)V", "GetOnChannelCreated_Ljava_lang_String_Handler:ElnoNix.Push.IRegistrationListenerInvoker, AirshipBindings.Android.Core")]
		[Obsolete (@"deprecated")]
		void OnChannelCreated (string p0);
		
		[global::Android.Runtime.Register ("onChannelUpdated", "(Ljava/lang/String;)V", "GetOnChannelUpdated_Ljava_lang_String_Handler:ElnoNix.Push.IRegistrationListenerInvoker, AirshipBindings.Android.Core")]
		[Obsolete (@"deprecated")]
		void OnChannelUpdated (string p0);
		
		[global::Android.Runtime.Register ("onPushTokenUpdated", "(Ljava/lang/String;)V", "GetOnPushTokenUpdated_Ljava_lang_String_Handler:ElnoNix.Push.IRegistrationListenerInvoker, AirshipBindings.Android.Core")]
		[Obsolete (@"deprecated")]
		void OnPushTokenUpdated (string p0);
		
	}
}
