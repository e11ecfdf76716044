/*
 * Builds the short list of preview slides for a page's content the first time the screen appears.
 * Image, video and audio widgets become preview items, the page's featured image may be put in
 * front, and the first item is marked as playing. The finished list is added to ItemViewModels on
 * the main thread, and later appearances find it filled and only run the base behaviour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Widgets;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Widgets;

namespace ZendaLio.Portable.ViewModels.Content
{
    public sealed class PageContentPreviewItemsViewModel : ContentPreviewItemsViewModel
    {
        /// <summary>
        /// Passed to every preview item built here and used for nothing else in this class.
        /// </summary>
        private readonly IDeviceInfoService _deviceInfoService;

        public PageContentPreviewItemsViewModel(IChangeableCommandFactory commandFactory,
            IBackgroundAudioService backgroundAudioService,
            IDeviceInfoService deviceInfoService,
            ICacheContext cacheContext,
            IMainThreadService mainThreadService)
            : base(commandFactory, backgroundAudioService, cacheContext, mainThreadService)
        {
            _deviceInfoService = deviceInfoService;
        }

        protected override Task OnAppearing()
        {
            // Building is skipped when the content is not a page or slides already exist, so
            // coming back to the screen does not add duplicates; a null ItemViewModels counts as
            // empty.
            if (!(_content is PageContent pageContent) || (ItemViewModels?.Any() ?? false))
                return base.OnAppearing();

            // Image widgets supply their image, while video and audio widgets supply their
            // featured image and video widgets also their video. Items left with neither are
            // dropped before the first five are taken.
            var pageContents = pageContent
                .Items
                .Where(x => x.WidgetType == WidgetType.Image
                            || x.WidgetType == WidgetType.Video
                            || x.WidgetType == WidgetType.Audio)
                .Select(x => new ContentPreviewItemViewModel(_cacheContext, _deviceInfoService, _commandFactory)
                {
                    Video = (x as VideoWidget)?.Video,
                    Image = (x as ImageWidget)?.Image ?? (x as VideoWidget)?.FeaturedImage ?? (x as AudioWidget)?.FeaturedImage,
                    NavigateToContentCommand = NavigateToContentCommand,
                    SetShouldAutoScrollCommand = SetShouldAutoScrollCommand
                }).Where(x => x.Video != null || x.Image != null)
                .Take(5).ToList();

            if (!string.IsNullOrEmpty(pageContent?.FeaturedImage?.Url))
            {
                // The featured image goes first unless the first item already shows the same URL,
                // so five media items plus a different featured image give six slides.
                if (pageContents?.ElementAtOrDefault(0)?.Image?.Url != pageContent?.FeaturedImage?.Url)
                    pageContents?.Insert(0, new ContentPreviewItemViewModel(_cacheContext, _deviceInfoService, _commandFactory)
                    {
                        IsPlaying = true,
                        Image = pageContent.FeaturedImage,
                        NavigateToContentCommand = NavigateToContentCommand,
                        SetShouldAutoScrollCommand = SetShouldAutoScrollCommand
                    });
            }
            // A video can only be first when no featured image was inserted, because the inserted
            // item has no video.
            if (pageContents?.FirstOrDefault()?.Video != null)
                pageContents.First().IsPlaying = true;
            if (pageContents.Count <= 1)
                DisableScroll = true;
            _mainThreadService.BeginInvokeOnMainThread(() => { ItemViewModels.AddRange(pageContents.Cast<IContentPreviewItemViewModel>().ToList()); });
            return base.OnAppearing();
        }
    }
}
