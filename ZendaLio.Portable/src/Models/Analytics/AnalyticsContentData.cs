/*
 * Flat record of one content analytics event: the client, the content's id, title, type and image,
 * the event type and time, an acknowledgement type string, a nullable state and a payload string.
 */
using System;

namespace ZendaLio.Portable.Models.Analytics
{
    public class AnalyticsContentData
    {
        public AnalyticsClient Client { get; set; }
        public int ContentId { get; set; }
        public string ContentTitle { get; set; }
        public ContentType ContentType { get; set; }
        public string FeaturedImageUrl { get; set; }
        public AnalyticsEventType EventType { get; set; }
        public DateTimeOffset EventOccurredAt { get; set; }
        public string AcknowledgementType { get; set; }
        public bool? State { get; set; }
        public string ContentEventPayload { get; set; }
    }
}
