/*
 * Stops background audio playback.
 */
namespace ZendaLio.Portable.Services
{
    public interface IBackgroundAudioService
    {
        void Stop();
    }
}
