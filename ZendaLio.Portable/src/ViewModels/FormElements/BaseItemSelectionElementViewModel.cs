/*
 * Lets a form user attach media files to one validated collection, MediaFiles, which every member
 * reads or replaces. Init binds MediaFiles from the navigation parameters and subscribes to its
 * value changes. AddFile then asks which source to use, requests the device permission where one
 * is needed, opens the picker and checks the chosen file against the collection's validation
 * rules. It adds the file either as an error entry or as a captioned or uncaptioned entry. Each
 * change ends in OnSelectedItemChanged, which refreshes view state, validates and raises
 * SelectedOptionChanged; Discard clears the collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.FormElements;
using ZendaLio.Portable.Models.FormElements.Common;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Media;
using ZendaLio.Portable.Validation;

namespace ZendaLio.Portable.ViewModels.FormElements;
using General = ZendaLio.Portable.Localisation.General;

public abstract class BaseItemSelectionElementViewModel : FormElementBaseViewModel,
    IFormElementViewModel<BaseMediaSelectionElementModel>, IComparableElement,
    IExpressionViewModel, IRuleableViewModel, IBaseViewModel<ItemSelectionElementNavParams<IMediaPickerResult>>
{
    #region Fields

    private string _fileButtonText = string.Empty;
    private Caption _caption;
    private readonly ILocalisationService _localisationService;
    private readonly IPermissionService _permissionService;
    private readonly IMediaPickerService _mediaPickerService;
    private readonly IFileWriter _fileWriter;
    private readonly IAlertService _alertService;
    private readonly IExternalFileService _externalFileService;
    private bool _addButtonVisibility = true;
    private bool _selectedMediaContainerVisibility;

    #endregion

    #region Properties

    /// <summary>
    /// Enum values whose localised labels become the source choices in AddFile; with exactly one
    /// value, that value is used without showing a menu.
    /// </summary>
    protected abstract IEnumerable<General> Options { get; }

    public event EventHandler<EventArgs> SelectedOptionChanged;

    public Caption Caption
    {
        get => _caption;
        set => SetProperty(ref _caption, value);
    }

    /// <summary>
    /// Init replaces this object, and can set it to null, which is why most members reach it
    /// through null-conditional access.
    /// </summary>
    public ValidatableObject<RangeObservableCollection<IMediaPickerResult>> MediaFiles { get; set; } =
        new ValidatableObject<RangeObservableCollection<IMediaPickerResult>>();

    /// <summary>
    /// Only For Views
    /// </summary>
    public ICommand DiscardCommand { get; }

    public IAsyncCommand AddFileCommand { get; }

    public bool SelectedMediaContainerVisibility
    {
        get => _selectedMediaContainerVisibility;
        set => SetProperty(ref _selectedMediaContainerVisibility, value);
    }

    /// <summary>
    /// For Views only
    /// </summary>
    public bool AddButtonVisibility
    {
        get => _addButtonVisibility;
        set => SetProperty(ref _addButtonVisibility, value);
    }

    /// <summary>
    ///  For Views only
    /// </summary>
    public string FileButtonText
    {
        get => _fileButtonText;
        set => SetProperty(ref _fileButtonText, value);
    }

    #endregion

    #region MyRegion

    /// <summary>
    /// Runs when MediaFiles raises ValueChanged, once Init has subscribed it, and is also called
    /// directly after a file is added or the list is discarded.
    /// </summary>
    protected void OnSelectedItemChanged(object sender, EventArgs args)
    {
        ChangeVisibilityAndValidate();

        SelectedOptionChanged?.Invoke(this, EventArgs.Empty);
    }

    BaseMediaSelectionElementModel IFormElementViewModel<BaseMediaSelectionElementModel>.GetModel()
    {
        return GetModel();
    }

    /// <summary>
    /// A hidden element always passes. A visible one fails when MediaFiles is null and otherwise
    /// returns the result of the collection's own validation.
    /// </summary>
    public bool Validate()
    {
        return !IsVisible || (MediaFiles?.Validate() ?? false);
    }

    string IExpressionViewModel.GetExpressionValue()
    {
        return GetExpressionValue();
    }

    #endregion

    #region Constructor

    protected BaseItemSelectionElementViewModel(IChangeableCommandFactory commandFactory, IAlertService alertService, IMediaPickerService mediaPickerService, ILocalisationService localisationService, IFileWriter fileWriter, IExternalFileService externalFileService, IPermissionService permissionService)
    {
        _alertService = alertService;
        _mediaPickerService = mediaPickerService;
        _localisationService = localisationService;
        _fileWriter = fileWriter;
        _externalFileService = externalFileService;
        _permissionService = permissionService;
        DiscardCommand = commandFactory.Create(Discard);
        AddFileCommand = commandFactory.CreateAsync(AddFile);
    }

    /// <summary>
    /// Null when Rules is null; a rule that is null itself yields a null expression.
    /// </summary>
    public IEnumerable<ConditionalExpression> Expressions => Rules?.Select(x => x?.Expression);

    /// <summary>
    /// Shown when a permission request is refused; in that case mediaFile stays null and nothing is
    /// added.
    /// </summary>
    private async Task DisplayGrantMessage(string message) => await _alertService.DisplayDismissiveAlert(
        message,
        _localisationService.Get(General.Ok));

    #endregion

    #region PrivateFunctions

    private async Task AddFile()
    {
        // The menu choice is matched to a branch by comparing localised label text. A choice that
        // matches no label leaves mediaFile null, so the method ends without adding anything.
        var items = Options.Select(x => _localisationService.Get(x)).ToList();

        var photoLibraryButtonText = _localisationService.Get(General.ChooseFromLibrary);
        var cameraButtonText = _localisationService.Get(General.TakePhoto);
        var cameraVideoButtonText = _localisationService.Get(General.TakeVideo);
        var fileButtonText = _localisationService.Get(General.OpenFile);

        // Makes sure there is a list to add to before any picker runs.
        MediaFiles.Value ??= new RangeObservableCollection<IMediaPickerResult>();

        var selected = items.Count == 1
            ? items.First()
            : await _alertService.DisplayContextMenu(null, items.ToArray());

        var grantPermissionForFeatureMessage =
            _localisationService.Get(General.GrantPermissionForAppToGainAccessToThisFeature);

        IMediaPickerResult mediaFile = null;

        if (selected == photoLibraryButtonText)
        {
            var photoLibraryPermissionsGranted =
                await _permissionService.CheckAndRequestPermissionAsync(DevicePermission.Photos);

            if (photoLibraryPermissionsGranted)
            {
                // Subclasses fix Type; Photos opens the image library and every other type opens
                // the video library.
                switch (Type)
                {
                    case FormElementType.Photos:
                        mediaFile = await _mediaPickerService.PhotoLibraryImageAsync(photoLibraryButtonText)
                            .ConfigureAwait(true);
                        break;
                    default:
                        mediaFile = await _mediaPickerService.PhotoLibraryVideoAsync(photoLibraryButtonText)
                            .ConfigureAwait(true);
                        break;
                }
            }
            else
            {
                await DisplayGrantMessage(grantPermissionForFeatureMessage);
            }
        }
        else if (selected == cameraButtonText)
        {
            var cameraPhotoPermissionsGranted =
                await _permissionService.CheckAndRequestPermissionAsync(DevicePermission.Camera);

            if (cameraPhotoPermissionsGranted)
            {
                mediaFile = await _mediaPickerService.CaptureCameraImageAsync(cameraButtonText);
            }
            else
            {
                await DisplayGrantMessage(grantPermissionForFeatureMessage);
            }
        }
        else if (selected == cameraVideoButtonText)
        {
            // Video capture asks for the same Camera permission as photo capture.
            var cameraVideoPermissionsGranted =
                await _permissionService.CheckAndRequestPermissionAsync(DevicePermission.Camera);

            if (cameraVideoPermissionsGranted)
            {
                mediaFile = await _mediaPickerService.CaptureCameraVideoAsync(cameraButtonText);
            }
            else
            {
                await DisplayGrantMessage(grantPermissionForFeatureMessage);
            }
        }
        else if (selected == fileButtonText)
        {
            // The file picker needs no permission request. Its filter is the union of extensions
            // from every FilePhotoExtensionValidationRule with duplicates removed; it is null when
            // MediaFiles or its Validations is null.
            var acceptedFileExtensions = MediaFiles?.Validations
                ?.OfType<FilePhotoExtensionValidationRule<RangeObservableCollection<IMediaPickerResult>>>()
                ?.SelectMany(x => x?.AcceptedFileExtensions)
                ?.Distinct()
                ?.ToList();

            mediaFile = await _mediaPickerService.FileAsync(fileButtonText, acceptedFileExtensions);
        }

        if (mediaFile != null)
        {
            if (MediaFiles?.Validations?.Any() == true)
            {
                // The new file is checked in a one-item collection of its own, so files added
                // earlier do not take part in this check.
                var validationInputCollection = new RangeObservableCollection<IMediaPickerResult>
                {
                    mediaFile
                };

                // Any stops at the first rule that fails. The rejected file is still stored,
                // wrapped as an error entry, so it remains in the list; the method then refreshes
                // and returns before the normal entry is added.
                if (MediaFiles.Validations.Select(validation => validation.Check(validationInputCollection)).Any(validationResult => !validationResult))
                {
                    MediaFiles.Value?.Add(new ErrorMediaPickerResult()
                    {
                        MediaPickerResult = mediaFile
                    });
                    OnSelectedItemChanged(MediaFiles?.Value, EventArgs.Empty);
                    return;
                }
            }

            // With captions enabled, the entry starts with an empty caption.
            if (Caption?.Enabled == true)
            {
                MediaFiles?.Value?.Add(new MediaPickerResultWithCaption()
                {
                    MediaPickerResult = mediaFile, Caption = string.Empty
                });
            }
            else
            {
                MediaFiles?.Value?.Add(new MediaPickerResultWithoutCaption()
                {
                    MediaPickerResult = mediaFile
                });
            }

            if (MediaFiles?.Value == null)
            {
                return;
            }
            OnSelectedItemChanged(MediaFiles?.Value, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A null list returns at once, so after Discard the visibility values it set are left
    /// unchanged.
    /// </summary>
    private void ChangeVisibilityAndValidate()
    {
        if (MediaFiles?.Value == null)
        {
            return;
        }

        // Raised so that bindings re-read the collection, whose contents changed in place.
        OnPropertyChanged(nameof(MediaFiles));

        SelectedMediaContainerVisibility = true;
        // For example, with MaxFileCount 3 the button stays visible at 2 files and hides at 3.
        // With the default of 0 it is hidden even when the list is empty.
        AddButtonVisibility = MediaFiles?.Value?.Count < MaxFileCount;

        // Its result is not used here; the call is made only so that validation runs.
        Validate();
    }

    public int MaxFileCount { get; set; }

    /// <summary>
    /// Even though the list becomes null, OnSelectedItemChanged is still called, so
    /// SelectedOptionChanged is raised for listeners.
    /// </summary>
    private void Discard()
    {
        SelectedMediaContainerVisibility = false;
        MediaFiles.Value = null;
        AddButtonVisibility = true;

        OnSelectedItemChanged(MediaFiles?.Value, EventArgs.Empty);
    }

    public int FormElementId { get; set; }

    public virtual void Init(ItemSelectionElementNavParams<IMediaPickerResult> navigationParams)
    {
        // A null navigationParams or SelectedItems leaves MediaFiles null, so there is nothing
        // more to set up.
        MediaFiles = navigationParams?.SelectedItems;

        if (MediaFiles is null)
        {
            return;
        }
        MediaFiles.Value ??= new RangeObservableCollection<IMediaPickerResult>();

        // Removing the handler before adding it keeps repeated Init calls on the same object from
        // attaching it twice.
        MediaFiles.ValueChanged -= OnSelectedItemChanged;
        MediaFiles.ValueChanged += OnSelectedItemChanged;
    }

    /// <summary>
    /// Joins the file names, so two files give "a.jpg, b.mp4". Any null or empty name makes the
    /// whole result null, while an empty list gives an empty string.
    /// </summary>
    private string GetExpressionValue()
    {
        List<string> value = MediaFiles?.Value?.Select(x => x?.FileName)?.ToList();

        if (value == null || value.Any(string.IsNullOrEmpty))
        {
            return null;
        }

        return string.Join(", ", value);
    }

    #endregion

    private string Translate(General x) => _localisationService.Get(x);

    #region Abstract Methods

    /// <summary>
    /// Selects the branch used for library picks in AddFile.
    /// </summary>
    public abstract override FormElementType Type { get; }
    public abstract BaseMediaSelectionElementModel GetModel();

    #endregion
}
