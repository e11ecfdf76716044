namespace ZendaLio.Portable
{
    /// <summary>
    /// The platform's analytics: a tracker for a tracking id.
    /// </summary>
    public interface IGoogleAnalyticsService
    {
        IGoogleAnalyticsTracker getTracker(string trackingId);
    }
}
