/*
 * Shows a picked video file as a preview inside an image template view. When the binding context
 * holds a media picker result with a file, that file's name and path become a Video. A
 * factory-made VideoViewModel wraps the Video, and a VideoWidgetViewModel holding it is bound to
 * the video widget. The preview grid stacks that widget with the inherited error image, and each
 * is shown only when its binding context has the matching type.
 */
using ZendaLio.Forms.Resources;
using ZendaLio.Forms.Views.Widgets;
using ZendaLio.Portable;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Widgets;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.ViewModels.Widgets;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Essentials;
using Xamarin.Forms;
using Grid = Xamarin.Forms.Grid;
using ImageSource = Xamarin.Forms.ImageSource;

namespace ZendaLio.Forms.Views
{
    public sealed class VideoTemplateView : ImageTemplateView
    {
        private View _videoWidgetView;

        private IViewModelFactory _viewModelFactory = Container.Instance.Retrieve<IViewModelFactory>();
        
        /// <summary>
        /// Null when the binding context is not a result container or when its result carries no
        /// file.
        /// </summary>
        private IMediaPickerResultWithFile MediaPickerResultWithFile => (BindingContext as IMediaPickerResultContainer)?.MediaPickerResult as IMediaPickerResultWithFile;

        protected override void SetViewImpl()
        {
            SetCaptionIconEntry();
        }

        protected override void OnBindingContextChanged()
        {
            // SetMedia runs before the base handler and needs _videoWidgetView, which is set only
            // after MediaPreview has been read at least once.
            if (MediaPickerResultWithFile != null)
            {
                SetMedia();
            }
            
            base.OnBindingContextChanged();
        }

        protected override void SetMedia()
        {
            var video = new Video
            {
                FileName = MediaPickerResultWithFile.FileName,
                Url = MediaPickerResultWithFile.FilePath
            };
            
            // The same Video object is passed as both Video and File.
            var videoViewModel = _viewModelFactory.CreateViewModel<VideoViewModel, VideoNavParams>(new VideoNavParams
            {
                Video = video,
                File = video
            });
            
            var videoWidgetViewModel = new VideoWidgetViewModel()
            {
                WidgetType = WidgetType.Video,
                VideoViewModel = videoViewModel
            };

            _videoWidgetView.BindingContext = videoWidgetViewModel;
        }

        private Xamarin.Forms.Image ErrorImage => Image;
        
        protected override View MediaPreview => VideoWidgetViewContainer;

        private View VideoWidgetViewContainer
        {
            get
            {
                // Each read of this getter builds a new grid and reassigns _videoWidgetView, so
                // SetMedia targets the most recently built preview.
                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition
                {
                    Height = GridLength.Auto
                });

                // The widget is visible only while its binding context is a VideoWidgetViewModel,
                // which SetMedia assigns.
                grid.Children.Add(((View)new VideoWidgetView())
                    .Bind(IsVisibleProperty, ".", 
                        convert: (object x) => x is VideoWidgetViewModel)
                    .Assign(out _videoWidgetView)
                    .SetDynamicResourceFluent(BackgroundColorProperty, "SoftGrey"));
                
                // The error image shows only when its context is an ErrorMediaPickerResult.
                grid.Children.Add(ErrorImage
                    .Bind(IsVisibleProperty, ".", 
                        convert: (IMediaPickerResult x) => x is ErrorMediaPickerResult));

                return grid;
            }
        }
    }
}
