/*
 * Summarises a group of notifications as one entry: text, read state, type and latest timestamp,
 * the number grouped, a first and second alert, and the links attached to the group.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ZendaLio.Portable.Models
{
    public class NotificationAlertGrouping
    {
        public string Text { get; set; }
        public bool ReadStatus { get; set; }
        public bool ArePreviousUnreads { get; set; }
        public NotificationType Type { get; set; }
        public DateTimeOffset MostRecentDateTime { get; set; }

        public int GroupCount { get; set; }
        public NotificationAlert FirstAlert { get; set; }
        public NotificationAlert SecondAlert { get; set; }
        public IList<NotificationLinkResource> Links { get; set; }
    }
}
