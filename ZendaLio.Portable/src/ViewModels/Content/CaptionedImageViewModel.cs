/*
 * Adds a caption and an image to the image view model, fills them from CaptionedImageNavParams in
 * Init, and asks for the view to be shown modally.
 */
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Content
{
    public class CaptionedImageViewModel : ImageViewModel, IBaseViewModel<CaptionedImageNavParams>
    {
        public CaptionedImageViewModel(IExternalFileService externalFileService, ITabApiService apiService, IDeviceInfoService deviceInfoService, IChangeableCommandFactory commandFactory, IFileWriter fileWriter, IAnalyticsService analyticsService, ILocalisationService localisationService, IViewModelFactory viewModelFactory) : base(externalFileService, apiService, deviceInfoService, commandFactory, fileWriter, analyticsService, localisationService, viewModelFactory)
        {

        }

        public Image Image { get; set; }

        public string Caption { get; set; }

        /// <summary>
        /// Overrides the base presentation so that this view is pushed as a modal page.
        /// </summary>
        public override IPresentationOptions GetPresentationOptions()
        {
            return new PushModalNavigationPresentationOptions();
        }

        /// <summary>
        /// With null parameters, Caption and Image both become null, and null is still passed on to
        /// the base Init.
        /// </summary>
        public void Init(CaptionedImageNavParams captionedImageNavParams)
        {
            Caption = captionedImageNavParams?.Caption;
            Image = captionedImageNavParams?.Image;
            
            base.Init(captionedImageNavParams);
        }
    }
}
