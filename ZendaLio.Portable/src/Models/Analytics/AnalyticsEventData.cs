/*
 * Event details that join the channel fields of AnalyticsChannelData with the content fields of
 * AnalyticsContentData. The event type and time are left out here; AnalyticsEvent carries them.
 */
using System;

namespace ZendaLio.Portable.Models.Analytics
{
    public class AnalyticsEventData
    {
        public AnalyticsClient Client { get; set; }

        public Guid ChannelGuid { get; set; }

        public string ChannelTitle { get; set; }

        public string ChannelIconUrl { get; set; }

        public int ContentId { get; set; }

        public ContentType ContentType { get; set; }

        public string ContentTitle { get; set; }

        public string FeaturedImageUrl { get; set; }

        public string AcknowledgementType { get; set; }

        public bool? State { get; set; }

        public string ContentEventPayload { get; set; }
    }
}
