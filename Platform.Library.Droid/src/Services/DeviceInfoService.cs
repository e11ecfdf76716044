/*
 * Answers device and platform questions for shared code on Android: screen size in points and
 * pixels, density, status bar height, orientation, OS name and version, web view user agent,
 * dark-mode support, and opening URIs. Screen measurements are read once in the constructor, which
 * must run on the main thread, and held in fields that later calls return unchanged; the other
 * answers are read from the system on each call.
 */
using Android;
using Android.Content.Res;
using Android.Hardware.Display;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using AndroidX.WebKit;
using System;
using System.Drawing;
using System.Threading.Tasks;
using ZendaLio.Portable;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Analytics;
using ZendaLio.Portable.Services;
using Xamarin.Essentials;
using Application = Android.App.Application;

namespace Platform.Library.Droid.Services
{
    public class DeviceInfoService : IDeviceInfoService
    {
        private float _pointsWidth;
        private float _pixelWidth;
        private float _pointsHeight;
        private float _pixelHeight;
        private float _density;
        
        /// <summary>
        /// Throws unless called on the main thread; the fields set here are assigned nowhere else,
        /// so later rotations don't change the cached sizes.
        /// </summary>
        public DeviceInfoService()
        {
            if (!MainThread.IsMainThread)
            {
                throw new Exception("DeviceInfoService must be initialised on Main Thread");
            }

            _density = Resources.System.DisplayMetrics.Density;
            // Points are pixels divided by density, e.g. 1080 pixels at density 2.75 gives about
            // 392.7 points.
            _pointsWidth = Resources.System.DisplayMetrics.WidthPixels / _density;
            _pointsHeight = Resources.System.DisplayMetrics.HeightPixels / _density;
            // Pixel sizes come from Xamarin.Essentials' main display info, not from the
            // DisplayMetrics used for the point sizes.
            _pixelWidth = (float)DeviceDisplay.MainDisplayInfo.Width;
            _pixelHeight = (float)DeviceDisplay.MainDisplayInfo.Height;
        }

        public string GetOsName()
        {
            return Constants.Android;
        }

        public AnalyticsClient GetClient()
        {
            return AnalyticsClient.ADOBE;
        }

        public SizeF DeviceScreenSize()
        {
            return new SizeF(_pointsWidth, _pointsHeight);
        }

        public SizeF DeviceScreenSizeInPixels()
        {
            return new SizeF(_pixelWidth, _pixelHeight);
        }

        public float PixelDensity()
        {
            return _density;
        }

        public Task<string> UserAgent()
        {
            // The default user agent is looked up inside a task started with
            // Task.Factory.StartNew, and the caller gets the string through that task.
            return Task.Factory.StartNew(() =>
            {
                return WebSettings.GetDefaultUserAgent(Application.Context);
            });
        }

        public bool IsAppInBackground()
        {
            // Lorbedor counts as backgrounded only when no display reports State On, so the screen
            // being on is treated as being in the foreground.
            var isInBackground = true;
            var displayManager = (DisplayManager)Application.Context.GetSystemService(Android.Content.Context.DisplayService);
            var displays = displayManager.GetDisplays();
            // One display in State On is enough to report false; with no displays at all the
            // result stays true.
            foreach (var display in displays)
            {
                if (display.State == DisplayState.On)
                {
                    isInBackground = false;
                }
            }

            return isInBackground;
        }

        public int StatusBarSize()
        {
            int result = 0;
            Android.Content.Context context = Application.Context;
            int resourceId = context.Resources.GetIdentifier("status_bar_height", "dimen", "android");

            // GetIdentifier returns 0 when the system has no status_bar_height dimension, leaving
            // the result at 0 pixels.
            if (resourceId > 0)
            {
                result = context.Resources.GetDimensionPixelSize(resourceId);
            }

            return result;
        }

        public bool IsPhonePortrait()
        {
            var rotation = Application.Context.GetSystemService(Android.Content.Context.WindowService).JavaCast<IWindowManager>().DefaultDisplay.Rotation;
            // Rotations 0 and 180 both count as portrait; only 90 and 270 count as landscape.
            return rotation != SurfaceOrientation.Rotation90 && rotation != SurfaceOrientation.Rotation270;
        }

        public Margin GetSafeMargin(Margin unsafeMargin, DirectionalConstraint constraint)
        {
            // Returns the given margin unchanged and ignores the constraint.
            return unsafeMargin;
        }

        public string GetOsVersionString()
        {
            return DeviceInfo.VersionString;
        }

        public Task<bool> OpenUri(string uri)
        {
            // A string that Uri.TryCreate rejects gives a completed false result without calling
            // the launcher.
            if (Uri.TryCreate(uri, UriKind.RelativeOrAbsolute, out var uriResult))
            {
                return Launcher.TryOpenAsync(uriResult);
            }
            else
            {
                return Task.FromResult(false);
            }
        }
        
        public bool SupportsDarkMode()
        {
            // True with algorithmic darkening, or else only when ForceDark and ForceDarkStrategy
            // are both supported.
            return WebViewFeature.IsFeatureSupported(WebViewFeature.AlgorithmicDarkening) ||
                   (WebViewFeature.IsFeatureSupported(WebViewFeature.ForceDark) &&
                   WebViewFeature.IsFeatureSupported(WebViewFeature.ForceDarkStrategy));
        }
    }
}
