/*
 * Stops the shared BackgroundAudioPlayerService player instance when a portable caller asks for
 * background audio to stop, and does nothing when no player instance exists.
 */
using Xamarin.Forms;
using ZendaLio.Portable;
using Platform.Library.Droid.BackgroundMedia;
using ZendaLio.Portable.Services;

namespace ZendaLio.Droid.Services
{
    public class BackgroundAudioService : IBackgroundAudioService
    {
        public void Stop()
        {
            if (BackgroundAudioPlayerService.PlayerInstance != null)
            {
                BackgroundAudioPlayerService.PlayerInstance.Stop();
            }
        }
    }
}
