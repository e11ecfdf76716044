/*
 * Looks up the rootToolbar toolbar by searching the activity window's content view, reached
 * through its decor view.
 */
using Android.App;
using AndroidX.AppCompat.Widget;
using ZendaLio.Droid;

namespace ZendaLio.Droid
{
    public static class ActivityExtensions
    {
        public static Toolbar GetRootToolbar(this Activity activity)
        {
            var decorView = activity.Window.DecorView;
            var rootView = decorView.FindViewById(Android.Resource.Id.Content);
            return rootView.FindViewById<Toolbar>(Resource.Id.rootToolbar);
        }
    }
}
