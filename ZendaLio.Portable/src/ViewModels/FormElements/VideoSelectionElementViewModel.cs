/*
 * Configures a video picker form element on top of the shared media-selection base. It offers two
 * localised options, ChooseFromLibrary and TakeVideo, and turns the picked files into a submission
 * model. Init takes the file holder from the navigation parameters, makes sure its collection
 * exists and subscribes to its changes.
 */
using System.Collections.Generic;
using System.Linq;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.FormElements.Common;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Media;

namespace ZendaLio.Portable.ViewModels.FormElements
{
    using General = ZendaLio.Portable.Localisation.General;
    public sealed class VideoSelectionElementViewModel : BaseItemSelectionElementViewModel, IBaseViewModel<VideoSelectionElementNavParams>
    {
        public VideoSelectionElementViewModel(IChangeableCommandFactory commandFactory, IAlertService alertService, IMediaPickerService mediaPickerService, ILocalisationService localisationService, IFileWriter fileWriter, IExternalFileService externalFileService, IPermissionService permissionService)
           : base(commandFactory, alertService, mediaPickerService, localisationService, fileWriter, externalFileService, permissionService)
        {
        }

        protected override IEnumerable<General> Options => new List<General> { General.ChooseFromLibrary, General.TakeVideo };

        public override BaseMediaSelectionElementModel GetModel()
        {
            var videos = MediaFiles?.Value;

            // Returns null only when no collection is set. Each picked file becomes a
            // VideoCaptionModel, and its caption is copied only from a
            // MediaPickerResultWithCaption; otherwise the caption is null.
            return videos == null ? null : new VideoSelectionElementModel
            {
                Type = FormElementType.Videos,
                Id = FormElementId,
                Files = videos.Select<IMediaPickerResult, BaseFileImageModel>(x => new VideoCaptionModel { Caption = (x as MediaPickerResultWithCaption)?.Caption, MediaPickerResult = x }).ToList()
            };
        }

        public override FormElementType Type => FormElementType.Videos;

        public void Init(VideoSelectionElementNavParams navigationParams)
        {
            MediaFiles = navigationParams?.SelectedItems;
            // Filling in an empty collection here means GetModel returns a model with an empty
            // file list rather than null.
            MediaFiles.Value ??= new RangeObservableCollection<IMediaPickerResult>();
            // Removing before adding keeps one handler when Init runs again with the same holder.
            MediaFiles.ValueChanged -= OnSelectedItemChanged;
            MediaFiles.ValueChanged += OnSelectedItemChanged;
        }
    }
}
