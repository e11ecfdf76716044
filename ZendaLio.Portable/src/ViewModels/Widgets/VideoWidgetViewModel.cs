/*
 * Holds the video content and its featured image for a video widget, each setter going through
 * SetProperty so bound views are notified when either is replaced.
 */
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels.Widgets
{
    public class VideoWidgetViewModel : WidgetViewModel
    {
        private VideoViewModel _videoViewModel;
        private Image _featuredImage;
        
        public VideoViewModel VideoViewModel
        {
            get => _videoViewModel;
            set => SetProperty(ref _videoViewModel, value);
        }

        public Image FeaturedImage
        {
            get => _featuredImage;
            set => SetProperty(ref _featuredImage, value);
        }
    }
}
