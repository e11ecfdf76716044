/*
 * Holds the ids of the notifications being marked as read.
 */
using System.Collections.Generic;

namespace ZendaLio.Portable.Models
{
    public class NotificationReadResource
    {
        public List<int> NotificationReadIds { get; set; }
    }
}
