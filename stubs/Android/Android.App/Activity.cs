// Stands in for Mono.Android (Android.App.Activity): the life cycle that Android drives. There is
// no Android here: the host program (stubs/AndroidHost) drives it through the Perform… methods,
// in Android's order, and answers the activities that it starts (no other apps here).
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App {
	public enum Result {
		Canceled = 0,
		FirstUser = 1,
		Ok = -1,
	}

	public partial class Activity : Context {
		public Activity () {}
		protected Activity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public Intent Intent { get; set; }

		public Window Window { get; private set; }

		// No layout is inflated here: a view is found by its id among the window's views (its
		// content frame and what the activity adds there).
		public T FindViewById<T> (int id) where T : View => Window?.DecorView.FindViewById<T> (id);

		public View FindViewById (int id) => Window?.DecorView.FindViewById (id);

		// No permission prompts here: a permission stands granted (as in the Essentials stand-in).
		public Permission CheckSelfPermission (string permission) => Permission.Granted;

		public bool ShouldShowRequestPermissionRationale (string permission) => false;

		public void RequestPermissions (string [] permissions, int requestCode)
		{
			OnRequestPermissionsResult (requestCode, permissions, Array.ConvertAll (permissions, p => Permission.Granted));
		}

		public bool IsFinishing { get; private set; }

		protected virtual void OnCreate (Bundle savedInstanceState) {}
		protected virtual void OnStart () {}
		protected virtual void OnResume () {}
		protected virtual void OnPause () {}
		protected virtual void OnStop () {}
		protected virtual void OnDestroy () {}
		protected virtual void OnNewIntent (Intent intent) {}
		protected virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data) {}

		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults) {}

		// Back at the root of the activity closes it, as on Android.
		public virtual void OnBackPressed ()
		{
			Finish ();
		}

		public virtual void Finish ()
		{
			IsFinishing = true;
		}

		public virtual void StartActivityForResult (Intent intent, int requestCode)
		{
			Starting?.Invoke (this, intent, requestCode);
		}

		// The host's side: Android's order of calls.

		internal void PerformCreate (Intent intent, Bundle savedInstanceState)
		{
			Intent = intent;
			Window = new Window (this);
			OnCreate (savedInstanceState);
		}

		internal void PerformStart () => OnStart ();
		internal void PerformResume () => OnResume ();
		internal void PerformPause () => OnPause ();
		internal void PerformStop () => OnStop ();
		internal void PerformDestroy () => OnDestroy ();
		internal void PerformNewIntent (Intent intent) => OnNewIntent (intent);
		internal void PerformActivityResult (int requestCode, Result resultCode, Intent data) => OnActivityResult (requestCode, resultCode, data);
	}
}
