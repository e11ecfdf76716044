/*
 * Holds an image file on top of the base file view model, adding height, width and a TabImage
 * flag, and gives it value equality. Init copies the image's dimensions and the image itself into
 * FeaturedImage before passing the parameters on to the base Init. Equals, the == and != operators
 * and GetHashCode all work over the same nine properties. As a result, two separate instances
 * holding the same values compare equal.
 */
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Content
{
	public class ImageViewModel : ContentFileViewModel, IBaseViewModel<ImageNavParams>
	{
		public ImageViewModel
		(
			IExternalFileService externalFileService,
			ITabApiService apiService,
			IDeviceInfoService deviceInfoService,
			IChangeableCommandFactory commandFactory,
			IFileWriter fileWriter,
			IAnalyticsService analyticsService,
			ILocalisationService localisationService,
			IViewModelFactory viewModelFactory
		) : base
		(
			externalFileService,
			apiService,
			deviceInfoService,
			commandFactory,
			fileWriter,
			analyticsService,
			localisationService,
			viewModelFactory
		)
		{
			// Every instance starts with TabImage true; nothing in this class changes it
			// afterwards.
			TabImage = true;
		}

		public int? Height { get; set; }
		public int? Width { get; set; }
		public bool TabImage { get; set; }

		public void Init(ImageNavParams imageNavParams)
		{
			var image = imageNavParams.Image;

			// With no image, Height, Width and FeaturedImage keep their current values, but the
			// base Init still runs.
			if (image != null)
			{
				Height = image.Height;
				Width = image.Width;
				FeaturedImage = image;
			}

			base.Init(imageNavParams);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, null))
			{
				return false;
			}

			var viewModel = obj as ImageViewModel;

			if (ReferenceEquals(viewModel, null))
			{
				return false;
			}

			return Equals(viewModel);
		}

		/// <summary>
		/// Each property is compared with its type's == operator. The object overload and the ==
		/// operator rule out null before reaching here.
		/// </summary>
		public bool Equals(ImageViewModel viewModel)
		{
			if (viewModel.Url == Url
				&& viewModel.FeaturedImage == FeaturedImage
				&& viewModel.FileBytes == FileBytes
				&& viewModel.FileName == FileName
				&& viewModel.Height == Height
				&& viewModel.MediaType == MediaType
				&& viewModel.TabImage == TabImage
				&& viewModel.Title == Title
				&& viewModel.Width == Width)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// The reference check first makes two nulls equal and returns early for the same instance;
		/// exactly one null then gives false.
		/// </summary>
		public static bool operator ==(ImageViewModel a, ImageViewModel b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}

			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
			{
				return false;
			}

			return a.Equals(b);
		}

		public static bool operator !=(ImageViewModel a, ImageViewModel b)
		{
			return !(a == b);
		}

		public override int GetHashCode()
		{
			unchecked 
			{
				// This follows FNV-1 style mixing. It starts from the 32-bit FNV offset basis,
				// then for each property, in the same order as Equals, multiplies by the FNV prime
				// and XORs in that property's hash, with null counting as 0. The unchecked block
				// lets the multiplication wrap around instead of throwing on overflow.
				int hashcode = -2128831035;
				hashcode = (hashcode * 16777619) ^ (Url?.GetHashCode() ?? 0);
				hashcode = (hashcode * 16777619) ^ (FeaturedImage?.GetHashCode() ?? 0);
				hashcode = (hashcode * 16777619) ^ (FileBytes?.GetHashCode() ?? 0);
				hashcode = (hashcode * 16777619) ^ (FileName?.GetHashCode() ?? 0);
				hashcode = (hashcode * 16777619) ^ (Height?.GetHashCode() ?? 0);
				hashcode = (hashcode * 16777619) ^ (MediaType?.GetHashCode() ?? 0);
				hashcode = (hashcode * 16777619) ^ TabImage.GetHashCode();
				hashcode = (hashcode * 16777619) ^ (Title?.GetHashCode() ?? 0);
				hashcode = (hashcode * 16777619) ^ (Width?.GetHashCode() ?? 0);
				
				return hashcode;
			}
		}

	}
}
