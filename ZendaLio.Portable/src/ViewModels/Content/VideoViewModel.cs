/*
 * Wraps one video for display, providing a caption, a playback URL and a device-sized featured
 * image URL. Init stores the video, sets the caption and featured image, and then calls the base
 * Init. VideoUrl reads the stored video, so Init must run before it.
 */
using System;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using Flurl;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Commands;

namespace ZendaLio.Portable.ViewModels.Content
{
    public sealed class VideoViewModel : 
        ContentFileViewModel, IBaseViewModel<VideoNavParams>
    {
        /// <summary>
        /// Supplies the token-appending step used for video URLs that are not files.
        /// </summary>
        private readonly ICacheContext _cacheContext;
        private Video _video;
        private string _caption;

        public VideoViewModel(IExternalFileService externalFileService, ITabApiService apiService, IDeviceInfoService deviceInfoService, IChangeableCommandFactory commandFactory, 
            IFileWriter fileWriter, IAnalyticsService analyticsService, ILocalisationService localisationService, IViewModelFactory viewModelFactory, ICacheContext cacheContext) 
            : base(externalFileService, apiService, deviceInfoService, commandFactory, 
                fileWriter, analyticsService, localisationService, viewModelFactory)
        {
            _cacheContext = cacheContext;
        }
        
        
        public string Caption
        {
            get { return _caption; }
            set { SetProperty(ref _caption, value); }
        }

        /// <summary>
        /// Local files and other hosts' URLs are returned as they are. The platform's own URLs get
        /// the cached token added as access_token, and when no token is cached the parameter is
        /// left out.
        /// </summary>
        public Url VideoUrl
        {
            get
            {
                var uri = new Uri(_video.Url);
                if (uri.IsFile)
                    return uri;

                return _cacheContext.AppendTokenToUrl(_video.Url);
            }
        }
        
        /// <summary>
        /// Null when there is no featured image or the image has no URL. Otherwise the device picks
        /// a size for its screen width.
        /// </summary>
        public Url FeaturedImageUrl => FeaturedImage?.Url != null ? new Url(Device.GetSizedUrlForDeviceWidth(FeaturedImage)) : null;
        
        public void Init(VideoNavParams videoNavParams)
        {
            _video = videoNavParams.Video;
            Caption = videoNavParams.Description;
            FeaturedImage = videoNavParams.FeaturedImage;
            
            base.Init(videoNavParams);
        }
    }
}
