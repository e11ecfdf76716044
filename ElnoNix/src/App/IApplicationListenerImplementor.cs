/*
 * Bridges the Java application listener to .NET events. Java calls OnBackground or OnForeground
 * with a long, and the value is forwarded to the matching handler field along with the sender
 * stored at construction. With no handler attached, the call does nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.App {
	[global::Android.Runtime.Register ("mono/com/elnonix/app/ApplicationListenerImplementor")]
	internal sealed class IApplicationListenerImplementor : global::Java.Lang.Object, global::ElnoNix.App.IApplicationListener {

		object sender;

		public IApplicationListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/app/ApplicationListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<BackgroundEventArgs> OnBackgroundHandler;

		public void OnBackground (long p0)
		{
			// Copying to a local keeps the null check and the invocation on the same delegate.
			var __h = OnBackgroundHandler;
			if (__h != null)
				__h (sender, new BackgroundEventArgs (p0));
		}

		public EventHandler<ForegroundEventArgs> OnForegroundHandler;

		public void OnForeground (long p0)
		{
			var __h = OnForegroundHandler;
			if (__h != null)
				__h (sender, new ForegroundEventArgs (p0));
		}

		/// <summary>
		/// Returns true only when both handler fields are null.
		/// </summary>
		internal static bool __IsEmpty (IApplicationListenerImplementor value)
		{
			return value.OnBackgroundHandler == null && value.OnForegroundHandler == null;
		}
	}
}
