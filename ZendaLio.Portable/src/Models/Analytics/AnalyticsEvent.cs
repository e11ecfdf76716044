/*
 * One analytics event for a user, with its type, detail data, time of occurrence, and the OS and
 * app version strings.
 */
using System;

namespace ZendaLio.Portable.Models.Analytics
{
    public class AnalyticsEvent
    {
        public int UserId { get; set; }
        public AnalyticsEventType EventType { get; set; }
        public AnalyticsEventData EventData { get; set; }
        public DateTimeOffset EventOccurredAt { get; set; }
        public string OSVersion { get; set; }
        public string AppVersion { get; set; }
    }
}
