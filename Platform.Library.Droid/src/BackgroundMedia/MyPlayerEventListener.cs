/*
 * Receives the ExoPlayer listener callbacks and passes on only two of them, leaving every other
 * callback empty. Playback state changes go to the background audio player service, and video size
 * changes go to a caller-supplied delegate. Each instance is built through one of two
 * constructors. The field set by the other constructor stays null, and the null-conditional calls
 * turn that forwarding path into a no-op. Most callbacks are implemented explicitly, so they can
 * be reached only through the listener interfaces, not through a reference typed as this class.
 */
namespace Platform.Library.Droid.BackgroundMedia
{
    using System;
    using System.Collections.Generic;
    using Com.Google.Android.Exoplayer2;
    using Com.Google.Android.Exoplayer2.Audio;
    using Com.Google.Android.Exoplayer2.Device;
    using Com.Google.Android.Exoplayer2.Metadata;
    using Com.Google.Android.Exoplayer2.Source;
    using Com.Google.Android.Exoplayer2.Text;
    using Com.Google.Android.Exoplayer2.Trackselection;
    using Com.Google.Android.Exoplayer2.Video;
    using Platform.Library.Droid.Services;

    /// <summary>
    ///     An Android implementation of <see cref="IPlayer.IEventListener" />.
    /// </summary>
    /// <seealso cref="Java.Lang.Object" />
    /// <seealso cref="IPlayer.IEventListener" />
    public class MyPlayerEventListener : Java.Lang.Object,
        IPlayer.IEventListener,
        IPlayer.IListener,
        IAudioListener,
        IDeviceListener,
        IMetadataOutput,
        ITextOutput,
        IVideoListener
    {
        /// <summary>
        /// Set only by the delegate constructor, and null when the instance was built for the audio
        /// service.
        /// </summary>
        private readonly Action<VideoSize> _videoSizeCallback;
        /// <summary>
        /// Set only by the service constructor, and null for instances built with a video size
        /// callback.
        /// </summary>
        private BackgroundAudioPlayerService _audioPlayerService;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MyPlayerEventListener" /> class.
        /// </summary>
        /// <param name="audioPlayerService">The audio player service.</param>
        public MyPlayerEventListener(BackgroundAudioPlayerService audioPlayerService)
        {
            // Instances built here forward playback state changes, and OnVideoSizeChanged does
            // nothing because no callback is stored.
            _audioPlayerService = audioPlayerService;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="MyPlayerEventListener" /> class.
        /// </summary>
        /// <param name="videoSizeCallback">The video size callback.</param>
        public MyPlayerEventListener(Action<VideoSize> videoSizeCallback)
        {
            // Instances built here report video sizes, and OnPlaybackStateChanged does nothing
            // because no service is stored.
            _videoSizeCallback = videoSizeCallback;
        }

        /// <inheritdoc />
        void IAudioListener.OnAudioAttributesChanged(AudioAttributes audioAttributes)
        {
        }

        /// <inheritdoc />
        void IAudioListener.OnAudioSessionIdChanged(int audioSessionId)
        {
        }

        /// <inheritdoc />
        public new void OnSeekProcessed()
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnAvailableCommandsChanged(IPlayer.Commands availableCommands)
        {
        }

        /// <inheritdoc />
        void ITextOutput.OnCues(IList<Cue> cues)
        {
        }

        /// <inheritdoc />
        void IDeviceListener.OnDeviceInfoChanged(DeviceInfo deviceInfo)
        {
        }

        /// <inheritdoc />
        void IDeviceListener.OnDeviceVolumeChanged(int volume, bool muted)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnEvents(IPlayer player, IPlayer.Events events)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnIsLoadingChanged(bool isLoading)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnIsPlayingChanged(bool isPlaying)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnLoadingChanged(bool isLoading)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnMediaItemTransition(MediaItem mediaItem, int reason)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnMediaMetadataChanged(MediaMetadata mediaMetadata)
        {
        }

        /// <inheritdoc />
        void IMetadataOutput.OnMetadata(Metadata metadata)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnPlayWhenReadyChanged(bool playWhenReady, int reason)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnPlaybackParametersChanged(PlaybackParameters playbackParameters)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnPlaybackStateChanged(int state)
        {
            // The raw ExoPlayer playback state integer is passed through unchanged for the service
            // to interpret.
            _audioPlayerService?.OnPlaybackStateChanged(state);
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnPlaybackSuppressionReasonChanged(int playbackSuppressionReason)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnPlayerError(ExoPlaybackException error)
        {
        }

        /// <inheritdoc />
        public void OnPlayerStateChanged(bool playWhenReady, int playbackState)
        {
        }

        /// <inheritdoc />
        public new void OnPositionDiscontinuity(
            IPlayer.PositionInfo oldPosition,
            IPlayer.PositionInfo newPosition,
            int reason)
        {
        }

        /// <inheritdoc />
        public new void OnPositionDiscontinuity(int reason)
        {
        }

        /// <inheritdoc />
        void IVideoListener.OnRenderedFirstFrame()
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnRepeatModeChanged(int repeatMode)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnShuffleModeEnabledChanged(bool shuffleModeEnabled)
        {
        }

        /// <inheritdoc />
        void IAudioListener.OnSkipSilenceEnabledChanged(bool skipSilenceEnabled)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnStaticMetadataChanged(IList<Metadata> metadataList)
        {
        }

        /// <inheritdoc />
        void IVideoListener.OnSurfaceSizeChanged(int width, int height)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnTimelineChanged(Timeline timeline, int reason)
        {
        }

        /// <inheritdoc />
        void IPlayer.IEventListener.OnTracksChanged(TrackGroupArray trackGroups, TrackSelectionArray trackSelections)
        {
        }

        /// <inheritdoc />
        void IVideoListener.OnVideoSizeChanged(VideoSize videoSize)
        {
            // The player's VideoSize object is handed over as it is, so the callback receives its
            // width and height directly.
            _videoSizeCallback?.Invoke(videoSize);
        }

        /// <inheritdoc />
        void IAudioListener.OnVolumeChanged(float volume)
        {
        }
    }
}
