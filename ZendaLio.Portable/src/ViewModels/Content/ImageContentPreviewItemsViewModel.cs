/*
 * Builds the preview list for image content as one item that shows the content's featured image,
 * with scrolling turned off. On appearing, it hands the list rebuild to the main-thread service
 * and returns the base class's appearing task without waiting for that work.
 */
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Factories;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace ZendaLio.Portable.ViewModels.Content
{
    public sealed class ImageContentPreviewItemsViewModel : ContentPreviewItemsViewModel
    {
        readonly IDeviceInfoService _deviceInfoService;

        public ImageContentPreviewItemsViewModel(IChangeableCommandFactory commandFactory, IBackgroundAudioService backgroundAudioService,
            IDeviceInfoService deviceInfoService, ICacheContext cacheContext, IMainThreadService mainThreadService) : base(commandFactory, backgroundAudioService, cacheContext, mainThreadService)
        {
            _deviceInfoService = deviceInfoService;
        }

        protected override Task OnAppearing()
        {
            _mainThreadService.BeginInvokeOnMainThread(() =>
            {
                var cell = new List<ContentPreviewItemViewModel>()
                {
                    new ContentPreviewItemViewModel(_cacheContext, _deviceInfoService, _commandFactory)
                    {
                        // If _content is null, the null-conditional leaves Image null instead of
                        // throwing.
                        Image = _content?.FeaturedImage,
                        NavigateToContentCommand = NavigateToContentCommand
                    }
                };

                DisableScroll = true;
                // A new collection replaces the old one rather than being added to, so each
                // appearance leaves exactly one item.
                ItemViewModels = new RangeObservableCollection<IContentPreviewItemViewModel>(cell);
            });
            return base.OnAppearing();
        }
    }
}
