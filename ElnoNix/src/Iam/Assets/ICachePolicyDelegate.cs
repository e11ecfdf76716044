/*
 * Java interface of two boolean methods, each taking an InAppMessageSchedule; Java code calls them
 * through this managed mapping.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam.Assets {
	[global::Android.Runtime.Register ("com/elnonix/iam/assets/CachePolicyDelegate", DoNotGenerateAcw=true)]
	public interface ICachePolicyDelegate : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		/// <summary>
		/// A trailing Z in the signature marks a Java boolean return, mapped to bool.
		/// </summary>
		[global::Android.Runtime.Register ("shouldCacheOnSchedule", "(Lcom/elnonix/iam/InAppMessageSchedule;)Z", "")]
		bool ShouldCacheOnSchedule (global::ElnoNix.Iam.InAppMessageSchedule p0);

		[global::Android.Runtime.Register ("shouldPersistCacheAfterDisplay", "(Lcom/elnonix/iam/InAppMessageSchedule;)Z", "")]
		bool ShouldPersistCacheAfterDisplay (global::ElnoNix.Iam.InAppMessageSchedule p0);
	}
}
