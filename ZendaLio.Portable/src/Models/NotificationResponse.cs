/*
 * Holds one page of notification groups with the URLs of the next and previous pages.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZendaLio.Portable.Models
{
    public class NotificationResponse
    {
        public string NextUrl { get; set; }
        public string PreviousUrl { get; set; }
        public IList<NotificationAlertGrouping> Notifications { get; set; }
    }
}
