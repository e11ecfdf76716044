/*
 * Shows one video widget as a VideoView with a fixed height of 200. Its source, featured image,
 * caption and file name bind through the VideoViewModel property of the widget's view model.
 */
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.ViewModels.Widgets;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Widgets
{
    /// <summary>
    /// Video widget of a page: the widget's video with its caption, file name and featured image.
    /// </summary>
    public class VideoWidgetView : ContentView
    {
        public VideoWidgetView()
        {
            var videoView = new VideoView { HeightRequest = 200 };
            // The dotted paths resolve against the inherited BindingContext. While VideoViewModel
            // is null, all four properties stay at their defaults.
            videoView.SetBinding(MediaView.SourceProperty, $"{nameof(VideoWidgetViewModel.VideoViewModel)}.{nameof(VideoViewModel.VideoUrl)}");
            videoView.SetBinding(MediaView.FeaturedImageUrlProperty, $"{nameof(VideoWidgetViewModel.VideoViewModel)}.{nameof(VideoViewModel.FeaturedImageUrl)}");
            videoView.SetBinding(MediaView.DescriptionProperty, $"{nameof(VideoWidgetViewModel.VideoViewModel)}.{nameof(VideoViewModel.Caption)}");
            videoView.SetBinding(MediaView.FilenameProperty, $"{nameof(VideoWidgetViewModel.VideoViewModel)}.{nameof(VideoViewModel.FileName)}");
            Content = videoView;
        }
    }
}
