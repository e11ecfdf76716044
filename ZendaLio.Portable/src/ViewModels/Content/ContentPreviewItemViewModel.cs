/*
 * Backs one item of a content preview, exposing its image, video, date and state flags as
 * change-notifying properties generated from the fields below. The image URL is sized for the
 * large layout through the device info service, and the video URL goes through the cache context
 * to get its token. Each change to IsFullscreen executes SetShouldAutoScrollCommand with the
 * opposite value, so the owner must assign that command before fullscreen is toggled.
 */
using System;
using System.Windows.Input;
using Flurl;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;
using CommunityToolkit.Mvvm.ComponentModel;

namespace ZendaLio.Portable.ViewModels.Content
{
    public sealed partial class ContentPreviewItemViewModel : BaseViewModel, IContentPreviewItemViewModel
    {
        readonly ICacheContext _cacheContext;
        readonly IDeviceInfoService _deviceInfoService;
        readonly IChangeableCommandFactory _commandFactory;

        [ObservableProperty]
        bool _isFullscreen;

        [ObservableProperty]
        bool _isPlaying;

        [ObservableProperty]
        Video _video;

        /// <summary>
        /// Changing Image also raises a change for ImageUrl, since that URL is recomputed from the
        /// image on every read.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(ImageUrl))]
        Models.Image _image;

        [ObservableProperty]
        IChangeableAsyncCommand _navigateToContentCommand;

        [ObservableProperty]
        ICommand _setShouldAutoScrollCommand;

        [ObservableProperty]
        ICommand _enterFullscreenCommand;

        [ObservableProperty]
        DateTimeOffset? _friendlyDate;

        /// <summary>
        /// Starts true, unlike the list view model's IsLive, which stays false until its appearing
        /// command runs.
        /// </summary>
        [ObservableProperty]
        bool _isLive = true;

        public ContentPreviewItemViewModel(ICacheContext cacheContext, IDeviceInfoService deviceInfoService, IChangeableCommandFactory commandFactory)
        {
            _cacheContext = cacheContext;
            _deviceInfoService = deviceInfoService;
            _commandFactory = commandFactory;
            EnterFullscreenCommand = _commandFactory.Create(EnterFullscreen);
        }

        void EnterFullscreen()
        {
            IsFullscreen = true;
        }

        public string ImageUrl
        {
            get
            {
                var url = _deviceInfoService.GetSizedUrlForLayout(Image, LayoutType.LargeMag);
                // An empty sized URL is turned into null, so bindings see the same value for no
                // URL and an empty one.
                if (string.IsNullOrEmpty(url))
                    return null;

                return url;
            }
        }

        public Url AuthenticatedVideoSource
        {
            get
            {
                // A missing video or an empty URL yields null instead of a token-bearing URL.
                if (string.IsNullOrEmpty(Video?.Url))
                    return null;

                // Only the platform's own URLs carry the token; other hosts' are returned as they
                // are.
                return _cacheContext.AppendTokenToUrl(_video.Url);
            }
        }

        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Entering fullscreen sends false, stopping carousel auto-scroll; leaving fullscreen
            // sends true.
            if (e.PropertyName == nameof(IsFullscreen))
                SetShouldAutoScrollCommand.Execute(!IsFullscreen);
        }

        bool _isCleanedUp;

        /// <summary>
        /// SetProperty raises a change only when the new value differs from the stored one.
        /// </summary>
        public bool IsCleanedUp { get => _isCleanedUp; set => SetProperty(ref _isCleanedUp, value); }
    }
}
