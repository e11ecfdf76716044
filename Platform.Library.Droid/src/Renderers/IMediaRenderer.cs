namespace Platform.Library.Droid.Renderers
{
    using ZendaLio.Forms.Views;

    /// <summary>
    ///     An interface used for handling playback events.
    /// </summary>
    public interface IMediaRenderer
    {
        /// <summary>
        ///     Sets the media source.
        /// </summary>
        /// <param name="element">The associated <see cref="MediaView"/>.</param>
        void SetSource(MediaView element);
    }
}
