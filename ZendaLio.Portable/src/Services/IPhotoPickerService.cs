/*
 * Obtains an image as a MediaFile asynchronously, either from the camera or from the photo
 * library.
 */
#region Using Directives

using System.Threading.Tasks;
using ZendaLio.Portable.Models;

#endregion

namespace ZendaLio.Portable.Services
{
	public interface IPhotoPickerService
	{
		Task<MediaFile> CaptureCameraImageAsync();

		Task<MediaFile> PhotoLibraryImageAsync();
	}
}
