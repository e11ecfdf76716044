/*
 * Supplies the text, tap action and artwork for the media playback notification. Every text getter
 * reads the static CurrentTrack metadata of BackgroundAudioPlayerService, so the notification
 * shows whichever track the service last stored there. Artwork comes from a static cache keyed by
 * icon URI. On a miss, the image is downloaded through the tab API service in the background and
 * passed to the notification manager's callback, and null is returned for now.
 */
namespace Platform.Library.Droid.BackgroundMedia
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Support.V4.Media;
    using Com.Google.Android.Exoplayer2;
    using Com.Google.Android.Exoplayer2.UI;
    using Platform.Library.Droid.Services;
    using ZendaLio.Portable.Extensions;
    using ZendaLio.Portable.Services;

    /// <summary>
    ///     An Android implementation of <see cref="PlayerNotificationManager.IMediaDescriptionAdapter" />.
    /// </summary>
    /// <seealso cref="Java.Lang.Object" />
    /// <seealso cref="PlayerNotificationManager.IMediaDescriptionAdapter" />
    public class MyMediaDescriptionAdapter : Java.Lang.Object, PlayerNotificationManager.IMediaDescriptionAdapter
    {
        /// <summary>
        /// Shared by all instances for the life of the process. Entries are added only after a
        /// successful decode, so an icon that failed to load is fetched again the next time it is
        /// requested.
        /// </summary>
        private static Dictionary<string, Bitmap> _iconCache = new Dictionary<string, Bitmap>();
        private readonly BackgroundAudioPlayerService _audioPlayerService;
        private readonly IMainActivityTypeAccessor _mainActivityTypeAccessor;
        private readonly ITabApiService _tabApiService;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MyMediaDescriptionAdapter" /> class.
        /// </summary>
        /// <param name="audioPlayerService">The audio player service.</param>
        /// <param name="mainActivityTypeAccessor">The main activity type accessor.</param>
        /// <param name="tabApiService">The tab API service.</param>
        public MyMediaDescriptionAdapter(
            BackgroundAudioPlayerService audioPlayerService,
            IMainActivityTypeAccessor mainActivityTypeAccessor,
            ITabApiService tabApiService)
        {
            _audioPlayerService = audioPlayerService;
            _mainActivityTypeAccessor = mainActivityTypeAccessor;
            _tabApiService = tabApiService;
        }

        /// <inheritdoc />
        public PendingIntent CreateCurrentContentIntent(IPlayer player)
        {
            // Tapping the notification opens the main activity, and SingleTop lets an instance
            // already at the top of the stack receive the intent instead of a new one being
            // created.
            var intent = new Intent(_audioPlayerService, _mainActivityTypeAccessor.MainActivityType);
            intent.SetFlags(ActivityFlags.SingleTop);
            // Because the request code is fixed, UpdateCurrent refreshes the same pending intent
            // on each call instead of adding another. Immutable keeps the intent from being
            // altered by whoever fires it.
            return PendingIntent.GetActivity(
                _audioPlayerService,
                99,
                intent,
                PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
        }

        /// <inheritdoc />
        public void OnNotificationPosted(int notificationId, Notification notification, bool ongoing)
        {
        }

        /// <inheritdoc />
        public Java.Lang.ICharSequence GetCurrentContentTextFormatted(IPlayer player)
        {
            // A missing subtitle becomes an empty Java string rather than a null char sequence.
            return new Java.Lang.String(
                BackgroundAudioPlayerService.CurrentTrack.GetString(
                    MediaMetadataCompat.MetadataKeyDisplaySubtitle) ?? string.Empty);
        }

        /// <inheritdoc />
        public Java.Lang.ICharSequence GetCurrentContentTitleFormatted(IPlayer player)
        {
            return new Java.Lang.String(
                BackgroundAudioPlayerService.CurrentTrack.GetString(
                    MediaMetadataCompat.MetadataKeyDisplayTitle) ?? string.Empty);
        }

        /// <inheritdoc />
        public Java.Lang.ICharSequence GetCurrentSubTextFormatted(IPlayer player)
        {
            // Reuses the subtitle key, so the sub text matches the content text.
            return new Java.Lang.String(
                BackgroundAudioPlayerService.CurrentTrack.GetString(
                    MediaMetadataCompat.MetadataKeyDisplaySubtitle) ?? string.Empty);
        }

        /// <inheritdoc />
        public string GetCurrentSubText(IPlayer player)
        {
            // Unlike the formatted getters, this returns null when the metadata has no subtitle.
            return BackgroundAudioPlayerService.CurrentTrack.GetString(
                MediaMetadataCompat.MetadataKeyDisplaySubtitle);
        }

        /// <inheritdoc />
        public Bitmap GetCurrentLargeIcon(IPlayer player, PlayerNotificationManager.BitmapCallback callback)
        {
            // The null-conditional chain gives null when the track has no description or no icon
            // URI, and in that case no artwork is shown.
            var iconUri = BackgroundAudioPlayerService.CurrentTrack.Description?.IconUri?.ToString();

            if (iconUri != null)
            {
                // A cache hit is returned synchronously, so the notification shows the artwork
                // without another download.
                if (_iconCache.ContainsKey(iconUri))
                {
                    return _iconCache[iconUri];
                }

                // Without a callback there is nowhere to deliver a downloaded bitmap, so nothing
                // is fetched.
                if (callback != null)
                {
                    // The load runs unawaited. Null is returned now, and the bitmap arrives later
                    // through the callback.
                    TaskUtilities.FireAndForgetSafeAsync(LoadIconIntoNotificationAsync(iconUri, callback), null);
                }
            }

            return null;
        }

        private async Task LoadIconIntoNotificationAsync(string bitmapUrl, PlayerNotificationManager.BitmapCallback callback)
        {
            var imageBytes = await _tabApiService.GetImage(bitmapUrl);
            // Rgb565 stores two bytes per pixel instead of the four used by Argb8888, which halves
            // the memory of the decoded artwork.
            var image = await BitmapFactory.DecodeByteArrayAsync(
                imageBytes,
                0,
                imageBytes.Length,
                new BitmapFactory.Options {InPreferredConfig = Bitmap.Config.Rgb565});

            // The decoder returns null for bytes it cannot decode, and such results are not
            // cached.
            if (image != null)
            {
                _iconCache.TryAdd(bitmapUrl, image);
            }

            // The callback is invoked even when decoding failed, in which case it receives null.
            callback.OnBitmap(image);
        }
    }
}
