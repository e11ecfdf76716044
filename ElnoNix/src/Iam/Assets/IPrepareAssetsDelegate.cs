/*
 * Java callback interface whose two methods both receive a schedule, its in-app message and an
 * Assets object. OnPrepare returns an int and OnSchedule returns nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Iam.Assets {
	[global::Android.Runtime.Register ("com/elnonix/iam/assets/PrepareAssetsDelegate", DoNotGenerateAcw=true)]
	public interface IPrepareAssetsDelegate : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {
		/// <summary>
		/// The signature ends in I, so the Java method returns a 32-bit int.
		/// </summary>
		[global::Android.Runtime.Register ("onPrepare", "(Lcom/elnonix/iam/InAppMessageSchedule;Lcom/elnonix/iam/InAppMessage;Lcom/elnonix/iam/assets/Assets;)I", "")]
		int OnPrepare (global::ElnoNix.Iam.InAppMessageSchedule p0, global::ElnoNix.Iam.InAppMessage p1, global::ElnoNix.Iam.Assets.Assets p2);

		[global::Android.Runtime.Register ("onSchedule", "(Lcom/elnonix/iam/InAppMessageSchedule;Lcom/elnonix/iam/InAppMessage;Lcom/elnonix/iam/assets/Assets;)V", "")]
		void OnSchedule (global::ElnoNix.Iam.InAppMessageSchedule p0, global::ElnoNix.Iam.InAppMessage p1, global::ElnoNix.Iam.Assets.Assets p2);
	}
}
