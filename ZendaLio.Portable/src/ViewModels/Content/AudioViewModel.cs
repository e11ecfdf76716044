/*
 * Backs an audio player. Init stores the audio file, caption and featured image from
 * AudioNavParams, then passes the same parameters to the base file view model. AudioUrl and
 * FeaturedImageUrl are recomputed from that stored state on every read, so both rely on Init
 * having run first.
 */
using Flurl;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Content
{
    public class AudioViewModel : ContentFileViewModel, IBaseViewModel<AudioNavParams>
    {
        readonly ICacheContext _cacheContext;

        /// <summary>
        /// Set only by Init, and AudioUrl reads its Url without a null check, so AudioUrl can only
        /// be read after Init.
        /// </summary>
        AudioFile _audioFile;

        public AudioViewModel(IExternalFileService externalFileService, ITabApiService apiService, IDeviceInfoService deviceInfoService, IChangeableCommandFactory commandFactory, IFileWriter fileWriter, IAnalyticsService analyticsService, ILocalisationService localisationService, IViewModelFactory viewModelFactory, ICacheContext cacheContext)
            : base(externalFileService, apiService, deviceInfoService, commandFactory, fileWriter, analyticsService, localisationService, viewModelFactory)
        {
            _cacheContext = cacheContext;
        }

        string _caption;
        public string Caption
        {
            get
            {
                return _caption;
            }
            set
            {
                SetProperty(ref _caption, value);
            }
        }

        public Url AudioUrl
        {
            get
            {
                // The platform's own stream address carries the cached token as the access_token
                // query parameter; another host's is returned as it is.
                return _cacheContext.AppendTokenToUrl(_audioFile.Url);
            }
        }

        public Url FeaturedImageUrl
        {
            get
            {
                // Returns null when there is no featured image or the image has no URL; otherwise
                // the image is resized for the device width and its address is wrapped in a Url.
                if (FeaturedImage?.Url == null)
                    return null;
                
                return new Url(Device.GetSizedUrlForDeviceWidth(FeaturedImage));
            }
        }

        public void Init(AudioNavParams navigationParams)
        {
            _audioFile = navigationParams.AudioFile;
            Caption = navigationParams.Description;
            FeaturedImage = navigationParams.FeaturedImage;

            // The audio-specific values are stored before the base call, and the base receives the
            // same parameters.
            base.Init(navigationParams);
        }
    }
}
