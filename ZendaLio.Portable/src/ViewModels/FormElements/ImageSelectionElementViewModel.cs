/*
 * Presents a form element for adding photos, offering library choice and camera capture to the
 * shared item-selection base. It converts the picked media results into an
 * ImageSelectionElementModel with captions. Init binds the view model to the selection from the
 * navigation parameters and ensures the selection holds a collection. It then hooks the base
 * class's change handler. GetModel returns null until that selection exists.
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
    public sealed class ImageSelectionElementViewModel : BaseItemSelectionElementViewModel, IBaseViewModel<ImageSelectionElementNavParams>
    {
        public ImageSelectionElementViewModel(IChangeableCommandFactory commandFactory,
                                              IAlertService alertService,
                                              IMediaPickerService mediaPickerService,
                                              ILocalisationService localisationService,
                                              IFileWriter fileWriter,
                                              IExternalFileService externalFileService,
                                              IPermissionService permissionService)
        : base(commandFactory, alertService, mediaPickerService, localisationService, fileWriter, externalFileService, permissionService)
        {
        }

        /// <summary>
        /// The two choices offered when adding an item. A new list is built on each read.
        /// </summary>
        protected override IEnumerable<General> Options => new List<General>()
        {
            General.ChooseFromLibrary, General.TakePhoto
        };

        /// <summary>
        /// Each picked result becomes an ImageCaptionModel holding the raw result. The caption is
        /// filled only when the result is a MediaPickerResultWithCaption; other result types leave
        /// it null.
        /// </summary>
        public override BaseMediaSelectionElementModel GetModel()
        {
            var selectedFiles = MediaFiles;

            if (selectedFiles?.Value is not null)
            {
                return new ImageSelectionElementModel()
                {
                    Type = FormElementType.Photos,
                    Id = FormElementId,
                    Files = selectedFiles?.Value?.Select<IMediaPickerResult, BaseFileImageModel>(x => new ImageCaptionModel()
                    {
                        Caption = (x as MediaPickerResultWithCaption)?.Caption,
                        MediaPickerResult = x
                    }).ToList()
                };
            }

            // Reached when there is no selection object or its value is null, as after Init with
            // no parameters.
            return null;
        }

        public override FormElementType Type => FormElementType.Photos;

        public void Init(ImageSelectionElementNavParams navigationParams)
        {
            // A null navigationParams leaves MediaFiles null, so there is nothing more to set up.
            MediaFiles = navigationParams?.SelectedItems;

            if (MediaFiles is null)
            {
                return;
            }

            // With an empty collection in place, GetModel returns a model with an empty file list
            // rather than null.
            MediaFiles.Value ??= new RangeObservableCollection<IMediaPickerResult>();

            // Removing first avoids a second subscription if Init runs again with the same
            // selection object.
            MediaFiles.ValueChanged -= OnSelectedItemChanged;
            MediaFiles.ValueChanged += OnSelectedItemChanged;
        }
    }
}
