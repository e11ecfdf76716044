/*
 * Opens the platform share sheet for a link with an optional title and text.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;
using ZendaLio.Portable.Services;

namespace ZendaLio.Forms.Services
{
	public class ShareService : IShareService
	{
        public Task ShowShareSheet(string url, string title = null, string text = null) {
            // On iOS tablets the share popover gets a zero-size anchor at (0, 20); other devices
            // pass an empty rectangle.
            return Share.RequestAsync(new ShareTextRequest
            {
                Title = title,
                Text = text,
                Uri = url,
                PresentationSourceBounds = DeviceInfo.Platform == DevicePlatform.iOS && DeviceInfo.Idiom == DeviceIdiom.Tablet
                ? new System.Drawing.Rectangle(0, 20, 0, 0)
                : System.Drawing.Rectangle.Empty
            });
        }        
	}
}
