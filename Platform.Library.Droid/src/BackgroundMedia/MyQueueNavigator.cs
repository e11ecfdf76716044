/*
 * Feeds the media session queue a description copied from the service's static CurrentTrack
 * metadata: its media id, title, subtitle, description and, when present, its icon URI.
 */
namespace Platform.Library.Droid.BackgroundMedia
{
    using Android.Support.V4.Media;
    using Android.Support.V4.Media.Session;
    using Com.Google.Android.Exoplayer2;
    using Com.Google.Android.Exoplayer2.Ext.Mediasession;
    using Platform.Library.Droid.Services;

    /// <inheritdoc />
    public class MyQueueNavigator : TimelineQueueNavigator
    {
        public MyQueueNavigator(MediaSessionCompat mediaSession)
            : base(mediaSession)
        {
        }

        /// <inheritdoc />
        public override MediaDescriptionCompat GetMediaDescription(IPlayer player, int windowIndex)
        {
            // The player and window index are ignored, so every queue entry gets the description
            // of the current track.
            var metadata = BackgroundAudioPlayerService.CurrentTrack;
            var artworkUrl = metadata.GetString(MediaMetadataCompat.MetadataKeyDisplayIconUri);

            var builder = new MediaDescriptionCompat.Builder()
                .SetMediaId(metadata.GetString(MediaMetadataCompat.MetadataKeyMediaId))
                .SetTitle(metadata.GetString(MediaMetadataCompat.MetadataKeyDisplayTitle))
                .SetSubtitle(metadata.GetString(MediaMetadataCompat.MetadataKeyDisplaySubtitle))
                .SetDescription(metadata.GetString(MediaMetadataCompat.MetadataKeyDisplayDescription));

            // An icon URI is attached only when the metadata has one, so a track without artwork
            // yields a description with no icon.
            if (artworkUrl != null)
            {
                builder.SetIconUri(UriUtility.FromString(artworkUrl));
            }

            return builder.Build();
        }
    }
}
