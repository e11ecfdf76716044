/*
 * Binds the Java PushProvider interface. Through it the library asks a provider for its platform
 * number and a registration token, and whether it is supported and available for a given Android
 * Context.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push
{
	[global::Android.Runtime.Register ("com/elnonix/push/PushProvider", "", "ElnoNix.Push.IPushProviderInvoker")]
	public interface IPushProvider : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// Java getPlatform takes no arguments, so it is exposed as a read-only property, with the
		/// Register attribute on the getter rather than on the property.
		/// </summary>
		int Platform {
			[global::Android.Runtime.Register ("getPlatform", "()I", "GetGetPlatformHandler:ElnoNix.Push.IPushProviderInvoker, AirshipBindings.Android.Core")]
			get;
		}

		/// <summary>
		/// The Java String result is converted to a C# string, and the Context crosses JNI as
		/// android/content/Context.
		/// </summary>
		[global::Android.Runtime.Register ("getRegistrationToken", "(Landroid/content/Context;)Ljava/lang/String;", "GetGetRegistrationToken_Landroid_content_Context_Handler:ElnoNix.Push.IPushProviderInvoker, AirshipBindings.Android.Core")]
		string GetRegistrationToken (global::Android.Content.Context p0);

		/// <summary>
		/// IsAvailable and IsSupported take the same Context, and each returns a Java boolean (Z).
		/// </summary>
		[global::Android.Runtime.Register ("isAvailable", "(Landroid/content/Context;)Z", "GetIsAvailable_Landroid_content_Context_Handler:ElnoNix.Push.IPushProviderInvoker, AirshipBindings.Android.Core")]
		bool IsAvailable (global::Android.Content.Context p0);

		[global::Android.Runtime.Register ("isSupported", "(Landroid/content/Context;)Z", "GetIsSupported_Landroid_content_Context_Handler:ElnoNix.Push.IPushProviderInvoker, AirshipBindings.Android.Core")]
		bool IsSupported (global::Android.Content.Context p0);
		
	}
}
