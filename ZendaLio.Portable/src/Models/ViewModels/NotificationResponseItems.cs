/*
 * Adapts a notification response to the IPage shape, where paging is by URL or by skip counts and
 * items sit in one list.
 */
using ZendaLio.Portable.ViewModels;
using System.Collections.Generic;

namespace ZendaLio.Portable.Models.ViewModels
{
    public class NotificationResponseItems : IPage<NotificationAlertGrouping>
    {
        public string NextUrl { get; set; }
        public string PreviousUrl { get; set; }

        public int? NextSkip { get; set; }
        public int? PreviousSkip { get; set; }
        public int? TotalItemCount { get; set; }
        public IList<NotificationAlertGrouping> Items { get; set; }

        /// <summary>
        /// Copies only the groups and the two URLs, leaving NextSkip, PreviousSkip and
        /// TotalItemCount null. The list is assigned, not copied, so both objects share it. A null
        /// response throws.
        /// </summary>
        public static NotificationResponseItems FromNotificationResponse(NotificationResponse response)
        {
            return new NotificationResponseItems
            {
                Items = response.Notifications,
                NextUrl = response.NextUrl,
                PreviousUrl = response.PreviousUrl
            };
        }
    }
}
