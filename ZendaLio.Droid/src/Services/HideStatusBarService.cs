/*
 * Hides or shows the status bar by toggling full-screen mode on the current activity's window.
 */
using System;
using Android.Content.PM;
using Android.Views;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using ZendaLio.Portable.Services;

namespace ZendaLio.Droid.Services
{
    public class HideStatusBarService : IHideStatusBarService
    {
        public void HideStatusBar(bool hideStatusBar)
        {
            var activity = CrossCurrentActivity.Current.Activity;

            // Flags change only when the window is not already in the requested state, so repeated
            // calls do nothing. ForceNotFullscreen is always set or cleared opposite to
            // Fullscreen.
            if (hideStatusBar)
            {
                if (!activity.Window.Attributes.Flags.HasFlag(WindowManagerFlags.Fullscreen))
                {
                    activity.Window.AddFlags(WindowManagerFlags.Fullscreen);
                    activity.Window.ClearFlags(WindowManagerFlags.ForceNotFullscreen);
                }
            }
            else
            {
                if (activity.Window.Attributes.Flags.HasFlag(WindowManagerFlags.Fullscreen))
                {
                    activity.Window.AddFlags(WindowManagerFlags.ForceNotFullscreen);
                    activity.Window.ClearFlags(WindowManagerFlags.Fullscreen);
                }
            }
        }
    }
}
