/*
 * Converts layout points to physical pixels using the device's pixel density.
 */
using Xamarin.Forms;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Models;

namespace Platform.Library.Droid.Services
{
    public class ScalingService : IScalingService
    {
        private IDeviceInfoService _deviceInfoService;
        public ScalingService(
                IDeviceInfoService deviceInfoService
            )
        {
            _deviceInfoService = deviceInfoService;
        }

        public float PointsToPixels(float points)
        {
            // Density is read on every call; for example 16 points at density 2.5 gives 40 pixels.
            var pixelDensity = _deviceInfoService.PixelDensity();
            return points * pixelDensity;
        }
    }
}
