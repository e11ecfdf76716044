/*
 * Lets shared code stop background audio through the static ExoPlayer owned by
 * BackgroundAudioPlayerService.
 */
using Android.App;
using Android.Content;
using Android.Hardware;
using Android.OS;
using Android.Runtime;
using Com.Google.Android.Exoplayer2;
using Platform.Library.Droid.BackgroundMedia;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Services;
using Xamarin.Essentials;

namespace Platform.Library.Droid.Services
{
    public class BackgroundAudioService : IBackgroundAudioService
    {
        private readonly IMainThreadService _mainThreadService;

        public BackgroundAudioService(IMainThreadService mainThreadService)
        {
            _mainThreadService = mainThreadService;
        }

        /// <summary>
        /// Posts the work to the main thread, where the player must be used. The null check runs
        /// inside the posted action, because the service may never have been created, or may have
        /// been destroyed, by the time it executes. Stopping the player does not stop the service.
        /// </summary>
        public void Stop()
        {
            _mainThreadService.BeginInvokeOnMainThread(() =>
            {
                if (BackgroundAudioPlayerService.PlayerInstance != null)
                {
                    BackgroundAudioPlayerService.PlayerInstance.Stop();
                }
            });
        }
    }
}
