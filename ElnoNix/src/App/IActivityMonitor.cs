/*
 * Java interface with no members; this mapping only lets such Java objects be typed and passed
 * around.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.App {
	[global::Android.Runtime.Register ("com/elnonix/app/ActivityMonitor", DoNotGenerateAcw=true)]
	public interface IActivityMonitor : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
	}
}
