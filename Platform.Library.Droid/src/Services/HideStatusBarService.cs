/*
 * Enters or leaves full screen for the current activity by swapping the Fullscreen and
 * ForceNotFullscreen window flags, acting only when Fullscreen isn't already in the requested
 * state.
 */
using Android.Views;
using Java.Lang;
using ZendaLio.Portable.Services;

namespace Platform.Library.Droid.Services
{
    public class HideStatusBarService : IHideStatusBarService
    {
        private IPlatformService _platformService;

        public HideStatusBarService(IPlatformService platformService)
        {
            _platformService = platformService;
        }

        public void HideStatusBar(bool hideStatusBar)
        {
            var currentActivity = _platformService.GetCurrentActivity();

            // Fullscreen
            if (hideStatusBar){
                if (!currentActivity.Window.Attributes.Flags.HasFlag(WindowManagerFlags.Fullscreen))
                {
                    currentActivity.Window.AddFlags(WindowManagerFlags.Fullscreen);
                    // ForceNotFullscreen is cleared so it can't keep the status bar showing while
                    // Fullscreen is set.
                    currentActivity.Window.ClearFlags(WindowManagerFlags.ForceNotFullscreen);
                }
            }
            // Exit Fullscreen
            else
            {
                if (currentActivity.Window.Attributes.Flags.HasFlag(WindowManagerFlags.Fullscreen))
                {
                    // Leaving sets ForceNotFullscreen as well as clearing Fullscreen, mirroring
                    // the entering branch.
                    currentActivity.Window.AddFlags(WindowManagerFlags.ForceNotFullscreen);
                    currentActivity.Window.ClearFlags(WindowManagerFlags.Fullscreen);
                }
            }
        }
    }
}
