/*
 * Manages this device's push tags and its user-notification switch through the push SDK's shared
 * instance.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ElnoNix.NETStandard;

namespace ZendaLio.Forms.Services
{
	public class ElnoNixService : IElnoNixService
    {
        /// <summary>
        /// Tags are the user id, if it is non-empty, followed by each app name; with neither, the
        /// device ends up with no tags.
        /// </summary>
        public void RegisterTagsAndApps(string userId, List<AppLibraryItem> apps)
        {
            List<string> tags = new List<string>();
            
            if (!string.IsNullOrEmpty(userId))
            {
                tags.Add(userId);
            }

            if (apps != null && apps.Count > 0)
            {
                foreach (AppLibraryItem app in apps)
                {
                    tags.Add(app.Name);
                }
            }
            
            // Clearing first in the same edit replaces any earlier tags, such as a previous
            // user's, instead of adding to them.
            Airship.Instance.EditDeviceTags()
                .Clear()
                .AddTags(tags)
                .Apply();
        }

        public void DisablePushIfEnabledBefore()
        {
            if (Airship.Instance.UserNotificationsEnabled == true)
            {
                Airship.Instance.UserNotificationsEnabled = false;
            }
        }

        public void EnablePushNotifications(bool enablePush)
        {
            // False is ignored rather than turning push off; DisablePushIfEnabledBefore is the
            // only path that switches it off.
            if(enablePush == true)
                Airship.Instance.UserNotificationsEnabled = enablePush;
        }
    }
}
