namespace Platform.Library.Droid.BackgroundMedia
{
    using Com.Google.Android.Exoplayer2;
    using Platform.Library.Droid.Renderers;
    using Platform.Library.Droid.Services;
    using ZendaLio.Forms.Views;

    /// <summary>
    ///     A wrapper around <see cref="DefaultControlDispatcher" /> that calls the underlying <see cref="MediaView" /> to
    ///     play media when triggered.
    /// </summary>
    public sealed class Dispatcher : DefaultControlDispatcher
    {
        private readonly IMediaRenderer _renderer;
        private readonly MediaView _element;

        /// <summary>
        ///     Initializes a new instance of the <see cref="Dispatcher" /> class.
        /// </summary>
        /// <param name="renderer">The renderer.</param>
        /// <param name="element">The element.</param>
        public Dispatcher(IMediaRenderer renderer, MediaView element)
        {
            _renderer = renderer;
            _element = element;
        }

        /// <summary>
        ///     Dispatches a set play when ready message.
        /// </summary>
        /// <param name="p0">The player.</param>
        /// <param name="p1">The value to set.</param>
        /// <returns>True if a change may be made; otherwise false.</returns>
        public override bool DispatchSetPlayWhenReady(IPlayer p0, bool p1)
        {
            // With no background player yet, the renderer is asked to set the source. Returning
            // false keeps the play/pause press from reaching the player. If _renderer is null, the
            // press is simply dropped.
            if (BackgroundAudioPlayerService.PlayerInstance == null)
            {
                _renderer?.SetSource(_element);
                return false;
            }

            return base.DispatchSetPlayWhenReady(p0, p1);
        }
    }
}
