/*
 * Shows a preview of one piece of content as a single item that does not scroll. On appearing, it
 * queues work on the main thread that builds one playing preview item from the content's featured
 * image and, for VideoContent, its video. That work then turns scrolling off and replaces the item
 * collection.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Content
{
    public sealed class StaticContentPreviewItemsViewModel : ContentPreviewItemsViewModel
    {
        private readonly IDeviceInfoService _deviceInfoService;

        public StaticContentPreviewItemsViewModel(IChangeableCommandFactory commandFactory, 
            IBackgroundAudioService backgroundAudioService,
            IDeviceInfoService deviceInfoService,
            ICacheContext cacheContext,
            IMainThreadService mainThreadService
        ) : base(commandFactory, backgroundAudioService, cacheContext, mainThreadService)
        {
            _deviceInfoService = deviceInfoService;
        }

        protected override Task OnAppearing()
        {
            // The queued callback is not awaited, so this method does not order base.OnAppearing
            // after the list is replaced.
            _mainThreadService.BeginInvokeOnMainThread(() =>
            {
                var itemViewModels = new List<ContentPreviewItemViewModel>
                {
                    new ContentPreviewItemViewModel(_cacheContext, _deviceInfoService, _commandFactory)
                    {
                        // Video is null for any content that is not VideoContent. Both video and
                        // image are null when there is no content.
                        IsPlaying = true,
                        Video = (_content as VideoContent)?.Video,
                        Image = _content?.FeaturedImage,
                        NavigateToContentCommand = NavigateToContentCommand,
                        SetShouldAutoScrollCommand = SetShouldAutoScrollCommand
                    }
                };

                DisableScroll = true;
                
                ItemViewModels = new RangeObservableCollection<IContentPreviewItemViewModel>(itemViewModels);
            });

            return base.OnAppearing();
        }
    }
}
