/*
 * Presents a form element for picking files, offering only the open-file option to the shared
 * item-selection base. It converts the picked media results into a FileSelectionElementModel. Init
 * binds the view model to the selection carried in the navigation parameters and ensures that
 * selection holds a collection. It then hooks the base class's change handler. GetModel returns
 * null while no such selection exists.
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
    public class FileSelectionElementViewModel : BaseItemSelectionElementViewModel, IBaseViewModel<FileSelectionElementNavParams>
    {
        public FileSelectionElementViewModel(IChangeableCommandFactory commandFactory,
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
        /// The only option offered when the user adds an item. A new list is built on each read.
        /// </summary>
        protected override IEnumerable<General> Options => new List<General>()
        {
            General.OpenFile
        };

        /// <summary>
        /// Each picked result becomes a FileFileNameModel holding the raw result. The file name is
        /// filled only when the result is a MediaPickerResultWithoutCaption; for other result types
        /// it stays null.
        /// </summary>
        public override BaseMediaSelectionElementModel GetModel()
        {
            var selectedFiles = MediaFiles;

            if (selectedFiles?.Value is not null)
            {
                return new FileSelectionElementModel()
                {
                    Type = FormElementType.Files,
                    Id = FormElementId,
                    Files = selectedFiles?.Value?.Select<IMediaPickerResult, BaseFileImageModel>(x => new FileFileNameModel()
                    {
                        FileName = (x as MediaPickerResultWithoutCaption)?.FileName,
                        MediaPickerResult = x
                    }).ToList()
                };
            }

            // Reached when there is no selection object or its value is null, for example when
            // Init got no parameters.
            return null;
        }

        public override FormElementType Type => FormElementType.Files;

        public void Init(FileSelectionElementNavParams navigationParams)
        {
            // A null navigationParams leaves MediaFiles null, so there is nothing more to set up.
            MediaFiles = navigationParams?.SelectedItems;

            if (MediaFiles is null)
            {
                return;
            }

            // With an empty collection in place, GetModel builds a model with an empty file list
            // instead of returning null.
            MediaFiles.Value ??= new RangeObservableCollection<IMediaPickerResult>();

            // Detaching first leaves exactly one handler if Init is called again with the same
            // selection object.
            MediaFiles.ValueChanged -= OnSelectedItemChanged;
            MediaFiles.ValueChanged += OnSelectedItemChanged;
        }
    }
}
