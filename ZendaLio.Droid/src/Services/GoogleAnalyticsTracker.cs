/*
 * Wraps a native analytics tracker to send event hits and screen-view hits.
 */
using Android.Gms.Analytics;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.App;
using ZendaLio.Portable;
using Android.Gms.Analytics.HitBuilders;

namespace ZendaLio.Droid.Services
{
    public class GoogleAnalyticsTracker : IGoogleAnalyticsTracker
    {

        private Tracker _tracker;

        public GoogleAnalyticsTracker(Tracker tracker)
        {
            _tracker = tracker;
        }

        public void TrackAppEvent(string eventCategory, string eventAction, string eventLabel)
        {
            //send event
            var eb = new EventBuilder();
            // The three fields are set on one builder and sent as a single event hit.
            eb.SetCategory(eventCategory); eb.SetAction(eventAction); eb.SetLabel(eventLabel);

            _tracker.Send(eb.Build());
        }


        public void TrackAppPage(string pageNameToTrack)
        {
            //send view
            _tracker.SetScreenName(pageNameToTrack);
            // The screen name is stored on the tracker, so it also stays set for hits sent after
            // this one.
            _tracker.Send(new ScreenViewBuilder().Build());
        }
    }
}
