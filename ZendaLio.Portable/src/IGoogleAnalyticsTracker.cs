namespace ZendaLio.Portable
{
    /// <summary>
    /// Sends the app's events and page views to one analytics property.
    /// </summary>
    public interface IGoogleAnalyticsTracker
    {
        void TrackAppEvent(string eventCategory, string eventAction, string eventLabel);

        void TrackAppPage(string pageNameToTrack);
    }
}
