/*
 * Java interface whose methods take an Activity or a Context and report back as a bool or an int.
 * OnDisplay additionally receives a boolean and a DisplayHandler.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam {
	[global::Android.Runtime.Register ("com/elnonix/iam/InAppMessageAdapter", DoNotGenerateAcw=true)]
	public interface IInAppMessageAdapter : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		[global::Android.Runtime.Register ("isReady", "(Landroid/app/Activity;)Z", "")]
		bool IsReady (global::Android.App.Activity p0);

		/// <summary>
		/// The signature means an Activity, a boolean and a DisplayHandler in, and a boolean out.
		/// </summary>
		[global::Android.Runtime.Register ("onDisplay", "(Landroid/app/Activity;ZLcom/elnonix/iam/DisplayHandler;)Z", "")]
		bool OnDisplay (global::Android.App.Activity p0, bool p1, global::ElnoNix.Iam.DisplayHandler p2);

		[global::Android.Runtime.Register ("onFinish", "()V", "")]
		void OnFinish ();

		/// <summary>
		/// Takes a Context, not an Activity, and returns a 32-bit int.
		/// </summary>
		[global::Android.Runtime.Register ("onPrepare", "(Landroid/content/Context;)I", "")]
		int OnPrepare (global::Android.Content.Context p0);
	}
}
