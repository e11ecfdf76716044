/*
 * Converts points to pixels by multiplying by the device's pixel density; for example, 24 points
 * at density 2.5 gives 60 pixels.
 */
using Xamarin.Forms;
using ZendaLio.Portable.Services;
using Plugin.CurrentActivity;
using Android.Util;
using Android.Views;

namespace ZendaLio.Droid.Services
{
    public class ScalingService : IScalingService
    {
        private IDeviceInfoService _deviceInfoService = DependencyService.Get<IDeviceInfoService>();

        public ScalingService()
        {
        }

        public float PointsToPixels(float points)
        {
            var density = _deviceInfoService.PixelDensity();
            return points * density;
        }
    }
}
