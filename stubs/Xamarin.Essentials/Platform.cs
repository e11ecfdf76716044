// Stand-in for Xamarin.Essentials (not the real package): the Android-only Platform, over the
// Android stand-in (stubs/Android). The current activity is the one that Init was given.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        public static Context AppContext => Application.Context ?? CurrentActivity;

        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }

        /// <summary>
        /// No permission request waits for an answer here (Permissions asks nobody), so there is
        /// nothing to hand the result to.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
