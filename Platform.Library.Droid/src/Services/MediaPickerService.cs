/*
 * Wraps the base class's camera image and video capture so the in-memory cache flag
 * SkipSettingAppIcon is true while a capture runs and false once it returns. The flag sits in the
 * injected cache context, so anything reading that cache sees it.
 */
using System.Threading.Tasks;
using ZendaLio.Forms.Services.Media;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;

namespace Platform.Library.Droid.Services
{
    public class MediaPickerService : ZendaLio.Forms.Services.Media.MediaPickerService
    {
        private readonly ICacheContext _cacheContext;

        /// <summary>
        /// Only the cache context is kept here; the other two dependencies go straight to the base
        /// class.
        /// </summary>
        public MediaPickerService(IAllowedExtensionsService allowedExtensionsService, ICacheContext cacheContext, IDeviceInfoService deviceInfoService) : base(allowedExtensionsService, deviceInfoService)
        {
            _cacheContext = cacheContext;
        }

        public override async Task<IMediaPickerResult> CaptureCameraImageAsync(string promptTitle)
        {
            // Blocks SetAppIconAndDisableOtherIcons during capture. If the capture throws, the
            // flag is never reset.
            _cacheContext.InMemoryCache.Set("SkipSettingAppIcon", true);
            var image = await base.CaptureCameraImageAsync(promptTitle);
            // The reset follows the await, so the flag stays true for the whole capture, not just
            // its start.
            _cacheContext.InMemoryCache.Set("SkipSettingAppIcon", false);

            return image;
        }

        public override async Task<IMediaPickerResultWithFile> CaptureCameraVideoAsync(string promptTitle)
        {
            // Same flag bracket as image capture, around the video call.
            _cacheContext.InMemoryCache.Set("SkipSettingAppIcon", true);
            var video = await base.CaptureCameraVideoAsync(promptTitle);
            _cacheContext.InMemoryCache.Set("SkipSettingAppIcon", false);

            return video;
        }
    }
}
