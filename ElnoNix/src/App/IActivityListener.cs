/*
 * Java interface with no members; this mapping only lets such Java objects be typed and passed in
 * managed code.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.App {
	[global::Android.Runtime.Register ("com/elnonix/app/ActivityListener", DoNotGenerateAcw=true)]
	public interface IActivityListener : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
	}
}
