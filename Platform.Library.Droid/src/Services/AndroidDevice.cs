/*
 * Exposes the device's display as an AndroidDisplay, captured when the device object is
 * constructed.
 */
using ZendaLio.Portable.Device;

namespace Platform.Library.Droid.Services
{
    public class AndroidDevice : IDevice
    {
        public AndroidDevice()
        {
            Display = new AndroidDisplay();
        }

        public IDisplay Display { get; set; }
    }
}
