/*
 * Refreshes the iOS app badge after a push notification. It subscribes to the unread-notification
 * count, sets the badge from the final value, and sends errors to the insights service. Loud and
 * quiet pushes share the same path.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Device.iOS
{
    public sealed class IosBadgeIconPushHandler : IBadgeIconPushHandler
    {
        private readonly ITabApiService _tabApiService;
        private readonly IAppBadgeIconSetter _appBadgeIconSetter;
        private readonly IInsightsService _insightsService;

        public IosBadgeIconPushHandler(
            ITabApiService tabApiService,
            IAppBadgeIconSetter appBadgeIconSetter,
            IInsightsService insightsService)
        {
            _tabApiService = tabApiService;
            _appBadgeIconSetter = appBadgeIconSetter;
            _insightsService = insightsService;
        }

        private Task HandleError(Exception ex)
        {
            return _insightsService.Report(ex);
        }

        private Task UpdateBadgeIconForPush()
        {
            // TakeLast(1) waits for the source to complete and emits only its last value.
            // Task.FromResult wraps the subscription, so the returned task completes at once, not
            // when the badge is set.
            return Task.FromResult(_tabApiService.GetUnreadNotificationsCount().TakeLast(1).Subscribe(async x =>
            {
                // A null result passes a null badge count.
                await _appBadgeIconSetter.SetAppBadgeIcon(x?.UnreadGroupCount, null);
            }, async ex =>
            {
                await HandleError(ex);
            }));
        }

        public Task UpdateBadgeIconForLoudPush()
        {
            return UpdateBadgeIconForPush();
        }

        /// <summary>
        /// The notification text is ignored; the badge comes only from the fetched count.
        /// </summary>
        public Task UpdateBadgeIconForQuietPush(string notificationCenterMessage)
        {
            return UpdateBadgeIconForPush();
        }
    }
}
