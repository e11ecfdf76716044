/*
 * Creates Google Analytics trackers on Android. Init must be given an activity before the first
 * instance is constructed, because the constructor reads the analytics instance from that
 * activity's application context.
 */
using System;
using Android.Gms.Analytics;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.App;
using ZendaLio.Portable.Services;
using ZendaLio.Portable;
using ZendaLio.Droid.Services;

namespace ZendaLio.Droid.Services
{
    public class GoogleAnalyticsService : IGoogleAnalyticsService
    {
        private GoogleAnalytics gaInstance;
        private static Activity Activity;

		public GoogleAnalyticsService()
		{
			if (Activity == null)
			{
				throw new Exception("Droid GoogleAnaytics Service, attempted instantiation before initialization!!!");
			}
            gaInstance = GoogleAnalytics.GetInstance(Activity.Application.ApplicationContext);
            // Hits queued locally are dispatched every 10 seconds.
            gaInstance.SetLocalDispatchPeriod(10);
		}

        public static void Init(Activity activity)
        {
            Activity = activity;
        }

		   IGoogleAnalyticsTracker IGoogleAnalyticsService.getTracker(string trackingId)
        {
            // Each call creates a new native tracker for the given ID.
            var androidTracker = gaInstance.NewTracker(trackingId);

            return new GoogleAnalyticsTracker(androidTracker);
        }

	}

	

}
