/*
 * Holds the audio content and its featured image for an audio widget, each exposed through a
 * setter that goes through SetProperty so bound views are notified of changes.
 */
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;
using File = ZendaLio.Portable.Models.File;

namespace ZendaLio.Portable.ViewModels.Widgets
{
    public class AudioWidgetViewModel : WidgetViewModel
    {
        private AudioViewModel _audioViewModel;
        private Image _featuredImage;
        
        public AudioViewModel AudioViewModel
        {
            get => _audioViewModel;
            set => SetProperty(ref _audioViewModel, value);
        }

        public Image FeaturedImage
        {
            get => _featuredImage;
            set => SetProperty(ref _featuredImage, value);
        }
    }
}
