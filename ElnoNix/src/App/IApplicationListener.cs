/*
 * Java interface with two void callbacks, each receiving a long; IApplicationListenerImplementor
 * turns them into .NET events.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.App {
	[global::Android.Runtime.Register ("com/elnonix/app/ApplicationListener", DoNotGenerateAcw=true)]
	public interface IApplicationListener : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		/// <summary>
		/// The JNI signature (J)V means one long parameter and a void return.
		/// </summary>
		[global::Android.Runtime.Register ("onBackground", "(J)V", "")]
		void OnBackground (long p0);

		[global::Android.Runtime.Register ("onForeground", "(J)V", "")]
		void OnForeground (long p0);
	}
}
