/*
 * Wraps an image content item: each time Content is raised as changed and is non-null, the handler
 * hooked up in the constructor casts it to ImageContent and asks the view-model factory for an
 * ImageViewModel built from its image, exposing it as Image. When the new content has no image,
 * Image keeps whatever it held before.
 */
using System.ComponentModel;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;

namespace ZendaLio.Portable.ViewModels.Content
{
	public class ImageContentViewModel : ContentViewModel
	{
		public ImageContentViewModel(
			IViewModelFactory viewModelFactory,
			ITabApiService apiService,
			IChangeableCommandFactory commandFactory,
			IInsightsService insightsService,
			IAnalyticsService analyticsService,
			INavigationService navigationService,
			IAppBadgeIconSetter appBadgeIconSetter,
			ILocalisationService localisationService,
			ICacheContext cacheContext)
			: base(
				viewModelFactory,
				apiService,
				commandFactory,
				insightsService,
				analyticsService,
				navigationService,
				appBadgeIconSetter,
				localisationService,
				cacheContext)
		{
			PropertyChanged += ImageContentViewModel_PropertyChanged;
		}

		private void ImageContentViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Content" && Content != null)
			{
				// Non-null Content is expected to be ImageContent; any other type makes this
				// explicit cast throw.
				var imageContent = (ImageContent)Content;

				if (imageContent.Image != null)
				{
					// The same image object goes in as both Image and File, so ImageViewModel.Init
					// reads dimensions from it and its base Init receives it too.
					Image = _viewModelFactory.CreateViewModel<ImageViewModel, ImageNavParams>(new ImageNavParams
					{
						Image = imageContent.Image,
						File = imageContent.Image
					});
				}
			}
		}


		public ImageViewModel Image { get; set; }
	}
}
