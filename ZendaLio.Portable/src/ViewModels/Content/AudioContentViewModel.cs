/*
 * Turns loaded audio content into a child audio view model. The class listens to its own property
 * changes, and whenever Content is set to a non-null value it builds an AudioViewModel through the
 * view model factory from the content's audio file, description and featured image.
 */
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Device;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Content
{
    public class AudioContentViewModel : ContentViewModel
    {
        public AudioContentViewModel(IViewModelFactory viewModelFactory, ITabApiService apiService, IChangeableCommandFactory commandFactory, IInsightsService insightsService, IAnalyticsService analyticsService, INavigationService navigationService, IAppBadgeIconSetter appBadgeIconSetter, ILocalisationService localisationService, ICacheContext cacheContext) : base(viewModelFactory, apiService, commandFactory, insightsService, analyticsService, navigationService, appBadgeIconSetter, localisationService, cacheContext)
        {
            // Subscribing to its own PropertyChanged is what keeps AudioFile in step with later
            // assignments of Content.
            PropertyChanged += AudioContentViewModel_PropertyChanged;
        }

        public AudioViewModel AudioFile { get; set; }

        void AudioContentViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Content) && this.Content != null)
            {
                // Content must be an AudioContent here, since the cast is direct and any other
                // type throws.
                var audio = (AudioContent)Content;

                // When the content has no audio file, AudioFile keeps its previous value;
                // otherwise the same file object is passed as both AudioFile and File.
                if (audio.AudioFile != null)
                {
                    this.AudioFile = _viewModelFactory.CreateViewModel<AudioViewModel, AudioNavParams>(new AudioNavParams
                    {
                        AudioFile = audio.AudioFile,
                        Description = audio.Description,
                        FeaturedImage = audio.FeaturedImage,
                        File = audio.AudioFile
                    });
                }
            }
        }
    }
}
