/*
 * Drives the password step of the locker flow. Init takes the user's name and picture, the user
 * types a password, and the confirm command sends it to the tab API. On success the view moves to
 * the passcode step and carries the password along. On failure the entry is cleared and an error
 * is shown, and a lockout reply also stores the lockout end and runs logout. The confirm button's
 * enabled state depends on the entry, IsBusy and reachability, and the OnPropertyChanged override
 * keeps the command and that flag in step with them.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models.Locker;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Locker
{
    using Locker = ZendaLio.Portable.Localisation.Locker;
    using Onboarding = ZendaLio.Portable.Localisation.Onboarding;

    public class LockerPasswordViewModel : BaseViewModel<LockerPasswordNavParams>, IErrorText
    {
        /// <summary>
        /// This is the prefix of a failure result that reports a lockout, including its opening
        /// quote. The text that follows it is read as the lockout end.
        /// </summary>
        private const string ErrorLockoutComparisonString = "\"This user is locked out until ";

        private readonly ILocalisationService _localisationService;
        private readonly INavigationService _navigationService;
        private readonly ITabApiService _tabApiService;
        private readonly ICacheContext _cacheContext;

        private string _errorText;
        private string _userDisplayName;
        private string _userProfilePictureUri;
        private string _passwordEntry = string.Empty;

        public LockerPasswordViewModel(IChangeableCommandFactory commandFactory,
                                       INavigationService navigationService,
                                       ILocalisationService localisationService,
                                       ITabApiService tabApiService,
                                       ICacheContext cacheContext,
                                       IWeakConnectivity connectivity,
                                       ILockerLogoutCommand logoutCommand)
        {
            _tabApiService = tabApiService;
            _cacheContext = cacheContext;
            _navigationService = navigationService;
            _localisationService = localisationService;
            ConnectivityService = connectivity;

            LogoutCommand = logoutCommand;
            ConfirmPasswordCommand = commandFactory.CreateAsync(ConfirmPassword, CanConfirmPassword);

            Title = _localisationService.Get(Locker.MyLocker);
        }

        public ICommand LogoutCommand { get; }
        public IChangeableAsyncCommand ConfirmPasswordCommand { get; }

        public string UserDisplayName
        {
            get => _userDisplayName;
            set => SetProperty(ref _userDisplayName, value);
        }

        public string UserProfilePictureUri
        {
            get => _userProfilePictureUri;
            set => SetProperty(ref _userProfilePictureUri, value);
        }

        public string ErrorText
        {
            get => _errorText;
            set => SetProperty(ref _errorText, value);
        }

        public string PasswordEntry
        {
            get => _passwordEntry;
            set
            {
                SetProperty(ref _passwordEntry, value);
                // Any edit hides the previous error, so an old message never sits beside new
                // input.
                ErrorText = null;
            }
        }

        public string TitleText => _localisationService.Get(Locker.EnterPassword);

        public string ExplanatoryLabelText => _localisationService.Get(Locker.EnterPasswordExplanatory);

        public string PasswordEntryLabelText => _localisationService.Get(Locker.Password);

        public string PasswordEntrySubLabelText => _localisationService.Get(Locker.PasswordExplanatory);

        public string PrimaryButtonText => _localisationService.Get(Locker.Confirm);

        /// <summary>
        /// The button needs a non-empty entry, no request in flight and a reachable connection, and
        /// any of the three turning false disables it.
        /// </summary>
        public bool EnabledConfirmButton => !string.IsNullOrEmpty(PasswordEntry) && IsBusy == false && IsReachable;

        public override void Init(LockerPasswordNavParams navigationParams)
        {
            UserDisplayName = navigationParams?.UserDisplayName;
            UserProfilePictureUri = navigationParams?.UserProfilePictureUri;
        }

        public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions();

        private bool CanConfirmPassword() => EnabledConfirmButton;

        private async Task ConfirmPassword()
        {
            IsBusy = true;
            var response = await _tabApiService.PasswordConfirm(PasswordEntry);
            if (response?.Succeeded == true)
            {
                await _navigationService.NavigateTo<LockerPasscodeViewModel, LockerPasscodeNavParams>(
                    new LockerPasscodeNavParams
                    {
                        UserDisplayName = UserDisplayName,
                        UserProfilePictureUri = UserProfilePictureUri,
                        PasscodeState = LockerPasscodeState.GetStarted,
                        Password = PasswordEntry
                    });

                // The entry is cleared only after navigation completes, so coming back to this
                // page shows an empty field.
                PasswordEntry = null;
                IsBusy = false;
            }
            else
            {
                if (!string.IsNullOrEmpty(response?.Result))
                {
                    // For a lockout, the prefix is stripped, then every remaining quote, and what
                    // is left is parsed as a date. For example, the prefix followed by a date and
                    // a closing quote leaves only the date text. If parsing fails no date is
                    // cached, but logout still runs.
                    if (response.Result?.StartsWith(ErrorLockoutComparisonString) ?? false)
                    {
                        var result = response.Result.Remove(0, ErrorLockoutComparisonString.Length);
                        result = result.Replace("\"", string.Empty);

                        if (DateTime.TryParse(result, out var lockoutEndDate))
                        {
                            // The lockout end is stored in UTC under the LockoutEndDate key of the
                            // persisted cache, so it outlives this view model.
                            _cacheContext.PersistedCache.Set("LockoutEndDate", lockoutEndDate.ToUniversalTime());
                        }
                        LogoutCommand.Execute(null);
                    }
                }

                // Order matters here. Clearing PasswordEntry also clears ErrorText, so the error
                // message must be set after it or it would be wiped.
                PasswordEntry = null;
                ErrorText = _localisationService.Get(Onboarding.CurrentPasswordIncorrect);
                IsBusy = false;
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // These three inputs feed EnabledConfirmButton, so a change to any of them re-queries
            // the command's CanExecute and notifies bindings of the derived flag. Raising
            // EnabledConfirmButton re-enters this override, but that name is not in the list, so
            // it does not loop.
            if (e.PropertyName == nameof(IsBusy) ||
                e.PropertyName == nameof(PasswordEntry) ||
                e.PropertyName == nameof(IsReachable))
            {
                ConfirmPasswordCommand.ChangeCanExecute();
                OnPropertyChanged(nameof(EnabledConfirmButton));
            }
        }
    }
}
