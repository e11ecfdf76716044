/*
 * Copies a File's link, name, media type and size into bindable properties and reports media
 * analytics events for it. SendMediaAnalyticsEvent builds each event from this state, falling back
 * to the constructor's content id and the file name when no page values are passed.
 */
using System;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Analytics;
using ZendaLio.Portable.Services;
using Xamarin.Essentials;

namespace ZendaLio.Portable.ViewModels.Content
{
    public class FileViewModel : BaseViewModel
    {
        public const string UrlProperty = "Url";

        private IAnalyticsService _analyticsService;
        private int _contentId;

        public FileViewModel(IAnalyticsService analyticsService, File file, int? contentId)
        {
            _analyticsService = analyticsService;

            // A null content id becomes 0.
            _contentId = contentId ?? default;

            if (file != null)
            {
                Url = file.Url;
                FileName = file.FileName;
                MediaType = file.MediaType;
                Size = file.Size;
            }
        }

        public string Url { get; set; }
        public string FileName { get; set; }
        public string MediaType { get; set; }
        public int Size { get; set; }

        public Image FeaturedImage { get; set; }

        public void SendMediaAnalyticsEvent(ContentType contentType, string pageName = null, int? pageContentId = null)
        {
            // Any platform other than Android is reported as the iOS client, and FeaturedImageUrl
            // stays null when no featured image is set.
            var analyticsData = new AnalyticsContentData
            {
                Client = DeviceInfo.Platform == DevicePlatform.Android ? AnalyticsClient.Android : AnalyticsClient.Ios,
                ContentId = pageContentId ?? _contentId,
                ContentTitle = pageName ?? FileName,
                ContentType = contentType,
                FeaturedImageUrl = FeaturedImage?.Url,
                EventType = AnalyticsEventType.Media,
                EventOccurredAt = DateTimeOffset.UtcNow
            };

            // The tracking task is not awaited, so this returns before the event is sent.
            _analyticsService.TrackContentEvent(analyticsData).FireAndForgetSafeAsync();
        }
    }
}
