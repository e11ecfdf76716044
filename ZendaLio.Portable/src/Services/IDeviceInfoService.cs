using System.Drawing;
using System.Threading.Tasks;
using ZendaLio.Portable.Models.Analytics;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// Facts about the device the app runs on.
    /// </summary>
    public interface IDeviceInfoService
    {
        string GetOsName();

        string GetOsVersionString();

        AnalyticsClient GetClient();

        /// <summary>
        /// Screen size in points.
        /// </summary>
        SizeF DeviceScreenSize();

        SizeF DeviceScreenSizeInPixels();

        float PixelDensity();

        bool IsPhonePortrait();

        bool SupportsDarkMode();

        /// <summary>
        /// True when the device opened the uri.
        /// </summary>
        Task<bool> OpenUri(string uri);
    }
}
