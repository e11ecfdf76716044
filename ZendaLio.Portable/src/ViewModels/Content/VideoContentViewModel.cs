using System.ComponentModel;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Content
{
    public class VideoContentViewModel : ContentViewModel
    {
        public VideoContentViewModel(IViewModelFactory viewModelFactory, ITabApiService apiService, IChangeableCommandFactory commandFactory, IInsightsService insightsService,
            IAnalyticsService analyticsService, INavigationService navigationService, IAppBadgeIconSetter appBadgeIconSetter, ILocalisationService localisationService, ICacheContext cacheContext)
            : base(viewModelFactory, apiService, commandFactory, insightsService, analyticsService, navigationService, appBadgeIconSetter, localisationService, cacheContext)
        {
            // Subscribe to Content's PropertyChanged event on the base class which will notify the subscriber when base class properties have changed.
            // The event will be raised after a new base class Content property value has been set on initialization
            PropertyChanged += VideoContentViewModel_PropertyChanged;
        }

        public VideoViewModel Video { get; set; }

        /// <summary>
        /// Video is created only when Content holds a video. Content that is not a VideoContent
        /// throws an InvalidCastException here.
        /// </summary>
        private void VideoContentViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //When the Content property has been get in the base class
            // assign and initialize the Video property with a new ViewModel
            if (e.PropertyName != nameof(Content) || Content == null)
                return;

            // A direct cast, so this view model expects only VideoContent.
            var content = (VideoContent) Content;

            //Initialize Video property
            if (content.Video != null)
                Video = _viewModelFactory.CreateViewModel<VideoViewModel, VideoNavParams>(new VideoNavParams
                {
                    Video = content.Video,
                    Description = content.Description,
                    FeaturedImage = content.FeaturedImage,
                    File = content.Video
                });
        }
    }
}
