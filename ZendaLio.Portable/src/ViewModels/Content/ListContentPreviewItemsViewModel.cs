/*
 * Builds a horizontally scrolled preview from a content list: the preview's own content, if it has
 * an image or video, becomes the lead item, and up to five items fetched from the API follow it.
 * OnAppearing adds the lead item on the main thread, then LoadItems requests the list and queues
 * the mapped items onto the main thread. Map turns each item into a view model or drops it. When
 * the first list item shows the lead item's image, Map copies that item's title and date onto the
 * lead item and adds no duplicate.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Content
{
	public sealed class ListContentPreviewItemsViewModel : ContentPreviewItemsViewModel
	{
		readonly IDeviceInfoService _deviceInfoService;
		readonly ITabApiService _apiService;
		const int _defaultTop = 5;
		/// <summary>
		/// Reset before each batch in LoadItems and set by Map once a media-bearing item is merged
		/// or added, so only the first such item can merge into the lead.
		/// </summary>
		bool _stopCheckingIfMediaItemMatches;

		public ListContentPreviewItemsViewModel(
			IChangeableCommandFactory commandFactory,
			IBackgroundAudioService backgroundAudioService,
			IDeviceInfoService deviceInfoService,
			ITabApiService apiService,
			ICacheContext cacheContext,
			IMainThreadService mainThreadService)
			: base(commandFactory, backgroundAudioService, cacheContext, mainThreadService)
		{
			_deviceInfoService = deviceInfoService;
			_apiService = apiService;
		}

		protected override async Task OnAppearing()
		{
			await base.OnAppearing();

			if (ItemViewModels?.Count > 0)
			{
				return;
			}
			// The lead item's title is cleared so a matching list item can supply it later.
			_mainThreadService.BeginInvokeOnMainThread(() =>
			{
				var map = Map(_content, 0);
				if (map != null)
				{
					if (map?.Image is not null || map?.Video is not null)
					{
						map.Title = null;
						ItemViewModels.Add(map);
					}
				}
			});
			await LoadItems().ConfigureAwait(false);
		}

		async Task LoadItems()
		{
			// More than one item means the list is already loaded; a lone lead item still allows a
			// fetch.
			if (ItemViewModels?.Count > 1)
			{
				return;
			}
			var content = await _apiService.GetContent(new GetContentRequest { ContentUrl = _contentPreviewContentUrl, Top = _defaultTop });
			if (content is ListContent listContent)
			{
				// A null Items list makes this comparison false, so scrolling stays enabled.
				if (listContent?.Items?.Count <= 1)
				{
					DisableScroll = true;
				}
				_mainThreadService.BeginInvokeOnMainThread(() =>
				{
					_stopCheckingIfMediaItemMatches = false;
					if (listContent.Items == null)
					{
						return;
					}
					// Select passes each item's position as the index argument, so only position 0
					// in an empty list is marked playing.
					ItemViewModels.AddRange(listContent.Items.Where(i => i != null).Select(Map).Where(i => i != null).ToList());
				});
			}
		}

		IContentPreviewItemViewModel? Map(Models.Content? content, int index)
		{
			// Items with neither a video nor a featured image URL yield null and are filtered out.
			if ((content as VideoContent)?.Video == null && string.IsNullOrEmpty(content?.FeaturedImage?.Url))
			{
				return null;
			}

			// Example: the lead image is "a.jpg" and the first list item is non-video with
			// featured image "a.jpg", so the lead takes that item's title and date.
			if (!_stopCheckingIfMediaItemMatches && CheckIfFirstNonVideoItemMatchesFeatureImage(content))
			{
				if (ItemViewModels.ElementAtOrDefault(0) is ContentPreviewItemViewModel mediaViewModel)
				{
					_stopCheckingIfMediaItemMatches = true;
					mediaViewModel.Title = content.Title;
					mediaViewModel.FriendlyDate = _displayDateType switch
					{
						DisplayDateType.Published => content.PublishDate,
						DisplayDateType.Modified => content.ModifiedDate,
						_ => default,
					};
					return null;
				}
			}
			_stopCheckingIfMediaItemMatches = true;
			return new ContentPreviewItemViewModel(_cacheContext, _deviceInfoService, _commandFactory)
			{
				IsPlaying = index == 0 && ItemViewModels.Count == 0,
				Image = content.FeaturedImage,
				Video = (content as VideoContent)?.Video,
				NavigateToContentCommand = NavigateToContentCommand,
				SetShouldAutoScrollCommand = SetShouldAutoScrollCommand,
				Title = content?.Title,
				FriendlyDate = _displayDateType switch
				{
					DisplayDateType.Published => content.PublishDate,
					DisplayDateType.Modified => content.ModifiedDate,
					_ => default,
				}
			};
		}

		bool CheckIfFirstNonVideoItemMatchesFeatureImage(Models.Content? content)
		{
			return ItemViewModels.Count > 0
				&& !string.IsNullOrEmpty(ItemViewModels.ElementAtOrDefault(0)?.Image?.Url)
				&& ItemViewModels.ElementAtOrDefault(0)?.Image?.Url == content?.FeaturedImage?.Url
				&& (content as VideoContent)?.Video == null;
		}
	}
}
