/*
 * Broadcast receiver registered for boot completion and for the push service's channel-updated,
 * opened, received and dismissed actions; its push-received callback has an empty body.
 */
using Android.App;
using Android.Content;
using ElnoNix.Push;

namespace Platform.Library.Droid.Notifications
{
	[BroadcastReceiver(Name = "ElnoNix.PushListener", Enabled = true, Exported = true)]
	[IntentFilter(new[] { Intent.ActionBootCompleted, "com.elnonix.push.CHANNEL_UPDATED", "com.elnonix.push.OPENED", "com.elnonix.push.RECEIVED", "com.elnonix.push.DISMISSED" })]
	public sealed class PushListener : global::Java.Lang.Object, IPushListener
	{
		public void OnPushReceived(PushMessage p0, bool p1) { }
	}
}
