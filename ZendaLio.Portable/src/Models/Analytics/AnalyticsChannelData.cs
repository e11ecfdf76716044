/*
 * Identifies a channel for analytics by its GUID, along with its title and icon URL.
 */
using System;

namespace ZendaLio.Portable.Models.Analytics
{
    public class AnalyticsChannelData
    {
        public Guid ChannelGuid { get; set; }
        public string ChannelTitle { get; set; }
        public string ChannelIconUrl { get; set; }
    }
}
