/*
 * Declares push setup: registering tags and apps for a user ID, and switching push on or off.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services
{
    public interface IElnoNixService
    {
        void RegisterTagsAndApps(string userId, List<AppLibraryItem> apps);
        void DisablePushIfEnabledBefore();
        void EnablePushNotifications(bool enablePush);
    }
}
