/*
 * Loads the signed-in user's profile from an observable API call, shows it, and lets the user edit
 * the permitted text fields and replace the profile picture. Each load stores the server values in
 * the _original* fields. Change detection compares the bound properties with those values, and
 * failed saves fall back to them. The edit cycle runs BeginEditing, then optionally
 * ChangeProfilePicture (which writes the picked image to a temporary file), then EndEditing.
 * EndEditing uploads the image, sends the profile update, deletes the temporary file and reloads.
 * A profile must have loaded before editing, because the snapshot, lock flags and picture asset
 * all come from the load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Media;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels
{
    using GeneralStrings = ZendaLio.Portable.Localisation.General;
    public sealed partial class UserProfileViewModel : BaseViewModel
    {
        /// <summary>
        /// Wired to GetUserProfile(false), so every value the observable emits is applied, not only
        /// the last one.
        /// </summary>
        [ObservableProperty]
        private IChangeableAsyncCommand _getUserProfileCommand;

        [ObservableProperty]
        private IChangeableAsyncCommand _endEditingCommand;

        [ObservableProperty]
        private IChangeableAsyncCommand _changeProfilePictureCommand;

        [ObservableProperty]
        private IChangeableAsyncCommand _viewProfilePictureCommand;

        [ObservableProperty]
        private ICommand _beginEditingCommand;

        /// <summary>
        /// The five field lock flags and ProfilePictureIsLocked are recomputed on each load from
        /// CanEditProperty; true means the field is not editable.
        /// </summary>
        [ObservableProperty]
        private bool _displayNameIsLocked;

        [ObservableProperty]
        private bool _jobRoleIsLocked;

        [ObservableProperty]
        private bool _departmentIsLocked;

        [ObservableProperty]
        private bool _profileEmailIsLocked;

        [ObservableProperty]
        private bool _profilePhoneNumberIsLocked;

        [ObservableProperty]
        private bool _isFinishedUpdatingProfile;

        [ObservableProperty]
        private bool _isEditing;

        /// <summary>
        /// Starts true so ChangeProfilePictureCommand cannot run until a loaded profile permits
        /// editing of the picture.
        /// </summary>
        [ObservableProperty]
        private bool _profilePictureIsLocked = true;

        [ObservableProperty]
        private string _changeProfilePhotoText;

        /// <summary>
        /// Each of the seven tracked strings notifies HasMadeChanges and HasMadeDataChanges,
        /// because those are computed on read and raise no notification of their own.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasMadeChanges), nameof(HasMadeDataChanges))]
        private string _profilePhoneNumber;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasMadeChanges), nameof(HasMadeDataChanges))]
        private string _profilePictureUrl;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasMadeChanges), nameof(HasMadeDataChanges))]
        private string _profileEmail;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasMadeChanges), nameof(HasMadeDataChanges))]
        private string _displayName;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasMadeChanges), nameof(HasMadeDataChanges))]
        private string _department;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasMadeChanges), nameof(HasMadeDataChanges))]
        private string _userName;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasMadeChanges), nameof(HasMadeDataChanges))]
        private string _jobRole;

        private readonly ITabApiService _apiService;
        private readonly IAlertService _alertService;
        private readonly IInsightsService _insightsService;
        private readonly INavigationService _navigationService;
        private readonly IMediaPickerService _mediaPickerService;
        private readonly ILocalisationService _localisationService;
        private readonly IFileWriter _fileWriter;
        private readonly IExternalFileService _externalFileService;
        private readonly IPermissionService _permissionService;
        private readonly IHttpWebRequestFactory _httpWebRequestFactory;
        /// <summary>
        /// Snapshot of the last loaded profile: the baseline for change detection, the values
        /// restored after a failed save, and the source of the fields the update request copies
        /// unchanged.
        /// </summary>
        private List<string> _originalUserEditableFields;
        /// <summary>
        /// Last image chosen in ChangeProfilePicture; it is not cleared after a save, so
        /// UploadUserProfileImage only checks it for null.
        /// </summary>
        private IMediaPickerResult _profileImage;
        private string _originalProfilePhoneNumber;
        private string _originalProfilePictureUrl;
        private string _originalProfileEmail;
        private string _originalDisplayName;
        private string _originalDepartment;
        private string _originalUserName;
        private string _originalJobRole;
        private string _originalEmail;
        private string _originalFirstName;
        private string _originalLastName;
        private bool _originalDisplayNameSet;
        private bool _originalProfileEnabled;
        private bool _originalShared;
        private int? _originalProfilePictureId;
        private int _originalId;
        /// <summary>
        /// Temporary copy of the picked image; it also serves as ProfilePictureUrl until saved, and
        /// its parent directory is deleted before the next pick and after each EndEditing.
        /// </summary>
        private string _localFilePath;
        private Asset _profilePictureAsset;
        /// <summary>
        /// Placeholder values put into ProfilePictureUrl when the profile has no picture, the
        /// second one only while editing; HasChangedProfilePicture treats both as "no new picture".
        /// </summary>
        private string _defaultProfilePicPath = "defaultprofilepic";
        private string _defaultProfilePicEditPath = "defaultprofilepiccamera";
        private string _chooseFromLibraryText;
        private string _takePhotoText;
        /// <summary>
        /// Shared by uploads and OnError; each time it is cancelled it is replaced, so later
        /// uploads get a token that has not been cancelled.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        public UserProfileViewModel(IChangeableCommandFactory commandFactory, ITabApiService apiService, IAlertService alertService,
                                    IInsightsService insightsService, INavigationService navigationService, IMediaPickerService mediaPickerService,
                                    ILocalisationService localisationService, IFileWriter fileWriter, IExternalFileService externalFileService,
                                    IPermissionService permissionService, IHttpWebRequestFactory httpWebRequestFactory)
        {
            _apiService = apiService;
            _alertService = alertService;
            _insightsService = insightsService;
            _navigationService = navigationService;
            _mediaPickerService = mediaPickerService;
            _localisationService = localisationService;
            _fileWriter = fileWriter;
            _externalFileService = externalFileService;
            _permissionService = permissionService;
            _httpWebRequestFactory = httpWebRequestFactory;
            // Stays true until OnUserProfileUpdated or OnError clears it, and keeps
            // CanViewProfilePicture false meanwhile.
            IsBusy = true;
            _takePhotoText = _localisationService.Get(GeneralStrings.TakePhoto);
            _chooseFromLibraryText = _localisationService.Get(GeneralStrings.ChooseFromLibrary);
            ChangeProfilePhotoText = _localisationService.Get(GeneralStrings.ChangeProfilePhoto);

            BeginEditingCommand = commandFactory.Create(BeginEditing);
            // EndEditingCommand can run only while HasMadeChanges is true; OnPropertyChanged
            // re-queries it whenever a tracked field changes.
            EndEditingCommand = commandFactory.CreateAsync(EndEditing, () => HasMadeChanges);
            GetUserProfileCommand = commandFactory.CreateAsync(() => GetUserProfile(false));
            ChangeProfilePictureCommand = commandFactory.CreateAsync(ChangeProfilePicture, () => CanChangeProfilePicture);
            ViewProfilePictureCommand = commandFactory.CreateAsync(ViewProfilePicture, () => CanViewProfilePicture);
        }

        public Asset ProfilePictureAsset => _profilePictureAsset;

        public bool HasMadeChanges => HasMadeDataChanges || HasChangedProfilePicture;

        /// <summary>
        /// Example: the original is defaultprofilepic, and the user picks a photo, so the URL
        /// becomes the temp path and this is true. If the URL is still defaultprofilepiccamera, it
        /// differs from the original but is excluded, so this is false.
        /// </summary>
        private bool HasChangedProfilePicture => _originalProfilePictureUrl != ProfilePictureUrl
                                                 && ProfilePictureUrl != _defaultProfilePicEditPath
                                                 && ProfilePictureUrl != _defaultProfilePicPath;

        /// <summary>
        /// Plain string inequality, so null and "" differ. If ProfileEmail was loaded as null, and
        /// the user types and then clears it to "", this still reports a change.
        /// </summary>
        private bool HasMadeDataChanges => _originalDepartment != Department ||
                                           _originalDisplayName != DisplayName ||
                                           _originalJobRole != JobRole ||
                                           _originalProfileEmail != ProfileEmail ||
                                           _originalProfilePhoneNumber != ProfilePhoneNumber ||
                                           _originalUserName != UserName;

        private bool CanChangeProfilePicture => !ProfilePictureIsLocked;

        /// <summary>
        /// Also guards ViewProfilePicture, which reads ProfilePictureAsset's members without a null
        /// check.
        /// </summary>
        private bool CanViewProfilePicture => !IsBusy && ProfilePictureAsset != null;

        /// <summary>
        /// Re-query EndEditingCommand whenever a tracked field changes, because its CanExecute
        /// depends on HasMadeChanges, which is computed and not stored; and
        /// ChangeProfilePictureCommand when the picture's lock changes.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            switch (e.PropertyName)
            {
                case nameof(ProfilePhoneNumber):
                case nameof(ProfilePictureUrl):
                case nameof(ProfileEmail):
                case nameof(DisplayName):
                case nameof(Department):
                case nameof(UserName):
                case nameof(JobRole):
                    EndEditingCommand.ChangeCanExecute();
                    break;
                case nameof(ProfilePictureIsLocked):
                    ChangeProfilePictureCommand.ChangeCanExecute();
                    break;
            }
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            return new PushNavigationPresentationOptions();
        }

        private void BeginEditing()
        {
            IsEditing = true;
            Title = _localisationService.Get(Profile.EditProfile);

            // Switches to the edit placeholder only when the picture may be changed; EndEditing
            // switches it back.
            if (ProfilePictureUrl == _defaultProfilePicPath && !ProfilePictureIsLocked)
            {
                ProfilePictureUrl = _defaultProfilePicEditPath;
            }
        }

        private async Task EndEditing()
        {
            IsEditing = false;
            Title = string.Empty;

            Asset profilePicture = null;

            // Runs whether or not anything is saved, so leaving edit mode always restores the
            // normal placeholder.
            if (ProfilePictureUrl == _defaultProfilePicEditPath)
            {
                ProfilePictureUrl = _defaultProfilePicPath;
            }

            // Uploads only when a new local image was picked. On failure the URL goes back to the
            // original, so the HasMadeChanges check below then counts only text changes.
            if (HasChangedProfilePicture)
            {
                profilePicture = await UploadUserProfileImage();

                if (profilePicture == null)
                {
                    ProfilePictureUrl = _originalProfilePictureUrl;
                }
            }

            // Re-evaluated after the upload step. If only the picture changed and its upload
            // failed, the URL was reverted, so no update request is sent.
            if (HasMadeChanges)
            {
                // Only the five editable text values are read from the bound properties. UserName
                // and every other field are taken from the snapshot, so the request repeats the
                // values last loaded.
                var userProfile = new UserProfile
                {
                    Department = Department,
                    DisplayName = DisplayName,
                    DisplayNameSet = _originalDisplayNameSet,
                    Email = _originalEmail,
                    FirstName = _originalFirstName,
                    Id = _originalId,
                    LastName = _originalLastName,
                    ProfileEnabled = _originalProfileEnabled,
                    JobRole = JobRole,
                    Shared = _originalShared,
                    UserName = _originalUserName,
                    UserEditableFields = _originalUserEditableFields,
                    ProfileEmail = ProfileEmail,
                    ProfilePhoneNumber = ProfilePhoneNumber,
                    ProfilePicture = new Asset
                    {
                        Id = profilePicture?.Id ?? _originalProfilePictureId
                    }
                };

                try
                {
                    await _apiService.UpdateProfile(userProfile);
                }
                catch (Exception ex)
                {
                    _insightsService.Report(ex).FireAndForgetSafeAsync();

                    await _alertService.DisplayDismissiveAlert(_localisationService.Get(GeneralStrings.Error),
                                                               _localisationService.Get(Errors.UnableToUpdateProfileAtThisTime),
                                                               _localisationService.Get(GeneralStrings.Ok));

                    // Restores the text fields after a failed update; ProfilePictureUrl is left as
                    // is, and the reload below replaces it.
                    Department = _originalDepartment;
                    DisplayName = _originalDisplayName;
                    JobRole = _originalJobRole;
                    ProfileEmail = _originalProfileEmail;
                    ProfilePhoneNumber = _originalProfilePhoneNumber;
                    UserName = _originalUserName;
                }
            }

            // Cleans up the temp image after every save attempt, successful or not. The reload
            // passes refresh=true. IsEditing is already false here, so GetUserProfile does not
            // return early.
            _fileWriter.DeleteParentDirectory(_localFilePath);
            await GetUserProfile(true);
        }

        private async Task ChangeProfilePicture()
        {
            // The menu returns the chosen text, which is compared with the two localised labels;
            // any other result, such as a dismissed menu, leaves file null.
            var selection = await _alertService.DisplayContextMenu(null, _takePhotoText, _chooseFromLibraryText);
            IMediaPickerResult file = null;

            if (selection == _takePhotoText)
            {
                // If the camera or photo permission is refused, file stays null and the method
                // returns below without changes.
                if (await _permissionService.CheckAndRequestPermissionAsync(DevicePermission.Camera))
                {
                    file = await _mediaPickerService.CaptureCameraImageAsync(_takePhotoText);
                }
            }
            else if (selection == _chooseFromLibraryText)
            {
                if (await _permissionService.CheckAndRequestPermissionAsync(DevicePermission.Photos))
                {
                    file = await _mediaPickerService.PhotoLibraryImageAsync(_chooseFromLibraryText);
                }
            }

            // Nothing is stored unless an image was picked and the picture is still editable.
            if (file == null || ProfilePictureIsLocked)
            {
                return;
            }

            byte[] bytes;
            _profileImage = file;

            // Reads the whole image into memory from position 0, so the bytes can be written to a
            // fresh temp path.
            using (var memoryStream = new MemoryStream())
            {
                var sourceStream = _profileImage.OpenRead();
                sourceStream.Seek(0, SeekOrigin.Begin);
                sourceStream.CopyTo(memoryStream);
                bytes = memoryStream.ToArray();
            }

            // Deletes the previous pick's directory before generating a new unique path, so
            // repeated picks leave only the latest copy.
            _fileWriter.DeleteParentDirectory(_localFilePath);
            _localFilePath = _externalFileService.GenerateUniqueLocalPathForTemporaryFile(_profileImage.FileName);
            _fileWriter.Write(_localFilePath, bytes);
            // Showing the temp path displays the picked image and makes HasChangedProfilePicture
            // true, which enables EndEditingCommand.
            ProfilePictureUrl = _localFilePath;
        }

        private async Task<Asset> UploadUserProfileImage()
        {
            // This path only shows the alert; EndEditing restores ProfilePictureUrl when it gets
            // null back.
            if (_profileImage == null || !IsReachable)
            {
                await _alertService.DisplayDismissiveAlert(_localisationService.Get(Errors.CouldntUpdateProfilePicture),
                                                           _localisationService.Get(GeneralStrings.Ok));

                return null;
            }

            Asset result = null;

            try
            {
                // Uploads from the temp file written by ChangeProfilePicture, not from the
                // picker's stream; _profileImage supplies only the file name.
                using (var stream = System.IO.File.OpenRead(_localFilePath))
                {
                    result = await _apiService.UploadAsset(stream,
                                                           _profileImage.FileName,
                                                           new Progress<double>(),
                                                           _httpWebRequestFactory,
                                                           _cancellationTokenSource.Token);

                    // A result without a Uri counts as a failed upload, just like a null result.
                    if (result == null || result.Uri == null)
                    {
                        await UpdateProfileFailed();
                        return null;
                    }
                }
            }
            catch
            {
                // Any failure during the upload cancels the shared token and replaces it before
                // the URL is reverted and the alert is shown.
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource = new CancellationTokenSource();
                await UpdateProfileFailed();
                return null;
            }

            return result;
        }

        private async Task UpdateProfileFailed()
        {
            // Called from inside the upload, so the picture reverts before EndEditing sees the
            // null result.
            ProfilePictureUrl = _originalProfilePictureUrl;

            await _alertService.DisplayDismissiveAlert(_localisationService.Get(Errors.CouldntUpdateProfilePicture),
                                                       _localisationService.Get(GeneralStrings.Ok));
        }

        private async Task GetUserProfile(bool refresh)
        {
            // Skips loading while editing, so a reload cannot overwrite unsaved edits in the bound
            // properties.
            if (IsEditing)
            {
                return;
            }

            IsBusy = true;

            try
            {
                var getUserProfileObservable = _apiService.GetUserProfile();

                if (refresh)
                {
                    // On refresh, only the observable's final value is applied, once the sequence
                    // completes; earlier emissions are dropped.
                    getUserProfileObservable = getUserProfileObservable.TakeLast(1);
                }

                // The subscription is not awaited. IsBusy is cleared in OnUserProfileUpdated, or in
                // OnError, where errors raised later go. The catch below only covers exceptions
                // thrown while building or subscribing.
                getUserProfileObservable.Subscribe(
                    OnUserProfileUpdated,
                    async ex => await OnError(ex));
            }
            catch (Exception ex)
            {
                await OnError(ex);
            }
        }

        private Task ViewProfilePicture()
        {
            // Opens a viewer for the loaded server asset, using its Uri and size, not the current
            // ProfilePictureUrl.
            return _navigationService.NavigateTo<CaptionedImageViewModel, CaptionedImageNavParams>(new CaptionedImageNavParams
            {
                Image = new Image
                {
                    Url = ProfilePictureAsset.Uri,
                    Width = ProfilePictureAsset.Width,
                    Height = ProfilePictureAsset.Height
                }
            });
        }

        /// <summary>
        /// Runs once per emitted profile. The snapshot is written before the bound properties, so
        /// the HasMadeChanges notifications raised by their setters compare against the new
        /// snapshot and end up false.
        /// </summary>
        private void OnUserProfileUpdated(UserProfile userProfile)
        {
            IsBusy = false;

            // IsBusy is cleared first, so a null emission still ends the loading state while
            // leaving the current values untouched.
            if (userProfile == null)
            {
                return;
            }

            string profilePictureUrl = null;

            // A null or empty URL falls back to the view placeholder, which
            // HasChangedProfilePicture never counts as a change.
            if (string.IsNullOrEmpty(userProfile.ProfilePictureUrl))
            {
                profilePictureUrl = _defaultProfilePicPath;
            }
            else
            {
                var userImageUrl = new ImageUrl(userProfile.ProfilePictureUrl);

                if (Device != null)
                {
                    // The requested size is 300 scaled by pixel density; at a density of 2 the URL
                    // is fitted to 600. Without a Device the URL is used unchanged.
                    userImageUrl = userImageUrl.ToFitView((int)(300 * Device.PixelDensity()));
                }

                profilePictureUrl = userImageUrl.ToString();
            }

            _originalId = userProfile.Id;
            _originalDisplayName = userProfile.DisplayName;
            _originalJobRole = userProfile.JobRole;
            _originalProfileEmail = userProfile.ProfileEmail;
            _originalDepartment = userProfile.Department;
            _originalProfilePhoneNumber = userProfile.ProfilePhoneNumber;
            _originalUserName = userProfile.UserName;
            _originalProfilePictureUrl = profilePictureUrl;
            _originalProfilePictureId = userProfile?.ProfilePicture?.Id;
            _profilePictureAsset = userProfile.ProfilePicture;
            _originalDisplayNameSet = userProfile.DisplayNameSet;
            _originalEmail = userProfile.Email;
            _originalFirstName = userProfile.FirstName;
            _originalLastName = userProfile.LastName;
            _originalProfileEnabled = userProfile.ProfileEnabled;
            _originalShared = userProfile.Shared;
            _originalUserEditableFields = userProfile?.UserEditableFields?.ToList();

            DisplayName = userProfile.DisplayName;
            JobRole = userProfile.JobRole;
            ProfileEmail = userProfile.ProfileEmail;
            Department = userProfile.Department;
            ProfilePhoneNumber = userProfile.ProfilePhoneNumber;
            UserName = userProfile.UserName;
            ProfilePictureUrl = profilePictureUrl;

            // The server decides editability per property name; the picture is checked under the
            // name "profilePictureId".
            DisplayNameIsLocked = !userProfile.CanEditProperty("DisplayName");
            DepartmentIsLocked = !userProfile.CanEditProperty("Department");
            JobRoleIsLocked = !userProfile.CanEditProperty("JobRole");
            ProfileEmailIsLocked = !userProfile.CanEditProperty("ProfileEmail");
            ProfilePhoneNumberIsLocked = !userProfile.CanEditProperty("ProfilePhoneNumber");
            ProfilePictureIsLocked = !userProfile.CanEditProperty("profilePictureId");

            // Set after every non-null load, including the reload that follows EndEditing.
            IsFinishedUpdatingProfile = true;
        }

        private Task OnError(Exception ex)
        {
            // A failed load ends the loading state too. Any pending upload is cancelled and given a
            // fresh token before the error is reported.
            IsBusy = false;
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();

            // Reporting is not awaited, so the alert is not delayed by it.
            _insightsService.Report(ex).FireAndForgetSafeAsync();

            return _alertService.DisplayDismissiveAlert(_localisationService.Get(GeneralStrings.SorryUnableToObtainUserProfileAtThisTime),
                                                        _localisationService.Get(GeneralStrings.Ok));
        }
    }
}
