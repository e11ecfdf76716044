// Stands in for Xamarin.GooglePlayServices.Analytics: a plain stand-in. There is no analytics
// service here: a tracker keeps the hits that it is sent and sends them nowhere.
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Analytics {
	public sealed class GoogleAnalytics : Java.Lang.Object {
		static readonly GoogleAnalytics instance = new GoogleAnalytics ();

		public static GoogleAnalytics GetInstance (Context context) => instance;

		public int LocalDispatchPeriod { get; private set; }

		public void SetLocalDispatchPeriod (int dispatchPeriodInSeconds) => LocalDispatchPeriod = dispatchPeriodInSeconds;

		public Tracker NewTracker (string trackingId) => new Tracker (trackingId);
	}

	public sealed class Tracker : Java.Lang.Object {
		string screenName;

		internal Tracker (string trackingId)
		{
			TrackingId = trackingId;
		}

		public string TrackingId { get; }

		public List<IDictionary<string, string>> Hits { get; } = new List<IDictionary<string, string>> ();

		public void SetScreenName (string screenName) => this.screenName = screenName;

		/// <summary>
		/// Google's tracker lets a hit's own fields override the tracker's; here the screen name
		/// replaces any "&amp;cd" the hit carries, and no tracking id is added.
		/// </summary>
		public void Send (IDictionary<string, string> parameters)
		{
			var hit = new Dictionary<string, string> (parameters);
			if (screenName != null)
				hit ["&cd"] = screenName;
			Hits.Add (hit);
		}
	}
}

namespace Android.Gms.Analytics.HitBuilders {
	public class EventBuilder : Java.Lang.Object {
		readonly Dictionary<string, string> hit = new Dictionary<string, string> { ["&t"] = "event" };

		public EventBuilder SetCategory (string category) => Set ("&ec", category);

		public EventBuilder SetAction (string action) => Set ("&ea", action);

		public EventBuilder SetLabel (string label) => Set ("&el", label);

		public IDictionary<string, string> Build () => new Dictionary<string, string> (hit);

		EventBuilder Set (string key, string value)
		{
			hit [key] = value;
			return this;
		}
	}

	public class ScreenViewBuilder : Java.Lang.Object {
		public IDictionary<string, string> Build () => new Dictionary<string, string> { ["&t"] = "screenview" };
	}
}
