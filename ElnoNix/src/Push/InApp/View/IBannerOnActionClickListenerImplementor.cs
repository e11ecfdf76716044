/*
 * Java-callable implementation of the banner OnActionClickListener. It turns each action click
 * into a BannerOnActionClickEventArgs on the managed Handler, tagged with the sender given at
 * construction; clicks with no subscriber are ignored.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Push.InApp.View {
	[global::Android.Runtime.Register ("mono/com/elnonix/push/iam/view/Banner_OnActionClickListenerImplementor")]
	internal sealed class IBannerOnActionClickListenerImplementor : global::Java.Lang.Object, global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener {

		object sender;

		/// <summary>
		/// The registered Java name ties this class to Banner_OnActionClickListenerImplementor,
		/// which is created through its no-argument constructor.
		/// </summary>
		public IBannerOnActionClickListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/push/iam/view/Banner_OnActionClickListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<BannerOnActionClickEventArgs> Handler;

		public void OnActionClick (global::ElnoNix.Push.Notifications.NotificationActionButton p0)
		{
			var __h = Handler;
			if (__h != null)
				__h (sender, new BannerOnActionClickEventArgs (p0));
		}

		internal static bool __IsEmpty (IBannerOnActionClickListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
