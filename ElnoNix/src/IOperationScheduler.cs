/*
 * Java interface for handing a CancelableOperation to a scheduler together with a long value.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix {
	[global::Android.Runtime.Register ("com/elnonix/OperationScheduler", DoNotGenerateAcw=true)]
	public interface IOperationScheduler : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		/// <summary>
		/// In the signature, J marks the first parameter as a Java long.
		/// </summary>
		[global::Android.Runtime.Register ("schedule", "(JLcom/elnonix/CancelableOperation;)V", "")]
		void Schedule (long p0, global::ElnoNix.CancelableOperation p1);
	}
}
