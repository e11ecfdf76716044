/*
 * Runs a password-change screen. On appearing, it takes a temporary password from the in-memory
 * cache to fill the current password. The next command then checks the new password locally and
 * asks the API to change it. On success it clears the stored password, records the reset, may log
 * in again, and hands the onboarding steps to the steps manager. Failures show through ErrorText
 * or the field error properties, and the back command sets a persisted flag before opening the
 * login screen.
 */
using System;
using System.Threading.Tasks;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Localisation;

namespace ZendaLio.Portable.ViewModels.Onboarding;
using General = ZendaLio.Portable.Localisation.General;

public class NewPasswordViewModel : BrandedViewModel, IErrorText {
	private readonly IStepsManager _stepsManager;
	private readonly ITabApiService _apiService;
	private readonly ILocalisationService _localisationService;
	private readonly IAppInfoService _appInfoService;
	private readonly IAccountStore _accountStore;
	private readonly INavigationService _navigationService;

	private string _currentPassword;
	private string _currentPasswordError;
	private string _password;
	private string _confirmPassword;
	private string _passwordError;
	private string _confirmPasswordError;
	private string _errorText;
	private bool _isExecutingNext;
	private bool _showBackToLogin;
	private bool _showCurrentPassword;

	public NewPasswordViewModel (
		ICacheContext cacheContext,
		IStepsManager stepsManager,
		IChangeableCommandFactory commandFactory,
		ITabApiService apiService,
		IAppInfoService appInfoService,
		ILocalisationService localisationService,
		IAccountStore accountStore,
		INavigationService navigationService,
		IDeviceThemeService themeService,
		IWorkspaceNameResolver workspaceNameResolver) : base (apiService, cacheContext, themeService, workspaceNameResolver)
	{
		_stepsManager = stepsManager;
		_apiService = apiService;
		_localisationService = localisationService;
		_appInfoService = appInfoService;
		_accountStore = accountStore;
		_navigationService = navigationService;

		AppearingCommand = commandFactory.Create (Appearing);
		// CanExecuteNext is only asked again when ChangeCanExecute is called, which is why the
		// input setters and the IsReachable handler call it.
		NextCommand = commandFactory.CreateAsync (Next, CanExecuteNext);
		BackToLoginCommand = commandFactory.CreateAsync (BackToLogin);

		// Watches its own notifications so that a change in IsReachable, raised by the base or by
		// Appearing, updates the enabled state of the next command.
		PropertyChanged += NewPasswordViewModel_PropertyChanged;
	}

	public IChangeableCommand AppearingCommand { get; }
	public IChangeableAsyncCommand NextCommand { get; }
	public IChangeableAsyncCommand BackToLoginCommand { get; }

	public bool ShowBackToLogin {
		get => _showBackToLogin;
		set => SetProperty (ref _showBackToLogin, value);
	}

	public bool IsExecutingNext {
		get => _isExecutingNext;
		set {
			SetProperty (ref _isExecutingNext, value);
			// While this is true, CanExecuteNext returns false, so a second tap cannot start
			// another change request.
			NextCommand.ChangeCanExecute ();
		}
	}

	public bool ShowCurrentPassword {
		get => _showCurrentPassword;
		set => SetProperty (ref _showCurrentPassword, value);
	}

	public string Password {
		get => _password;
		set {
			SetProperty (ref _password, value);
			NextCommand.ChangeCanExecute ();
		}
	}

	public string CurrentPassword {
		get => _currentPassword;
		set {
			SetProperty (ref _currentPassword, value);
			NextCommand.ChangeCanExecute ();
		}
	}

	public string PasswordError {
		get => _passwordError;
		set {
			SetProperty (ref _passwordError, value);
			// PasswordValid is derived from this error, so its change is raised here as well.
			OnPropertyChanged (nameof (PasswordValid));
			NextCommand.ChangeCanExecute ();
		}
	}

	public string CurrentPasswordError {
		get => _currentPasswordError;
		set {
			SetProperty (ref _currentPasswordError, value);
			OnPropertyChanged (nameof (CurrentPasswordValid));
			NextCommand.ChangeCanExecute ();
		}
	}

	/// <summary>
	/// True when the error is null, empty or whitespace only.
	/// </summary>
	public bool PasswordValid => string.IsNullOrWhiteSpace (PasswordError);

	public bool CurrentPasswordValid => string.IsNullOrWhiteSpace (CurrentPasswordError);

	public string ConfirmPassword {
		get => _confirmPassword;
		set {
			SetProperty (ref _confirmPassword, value);
			NextCommand.ChangeCanExecute ();
		}
	}

	public string ConfirmPasswordError {
		get => _confirmPasswordError;
		// CanExecuteNext does not read this error, so the command is not refreshed here.
		set => SetProperty (ref _confirmPasswordError, value);
	}

	public string ErrorText {
		get => _errorText;
		set => SetProperty (ref _errorText, value);
	}

	public override IPresentationOptions GetPresentationOptions ()
	{
		return new PushNavigationPresentationOptions ();
	}

	private void NewPasswordViewModel_PropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof (IsReachable)) {
			NextCommand.ChangeCanExecute ();
		}
	}

	private void Appearing ()
	{
		// If no temporary password is cached, the current password field is shown so the user can
		// type it. The key is then removed, so a cached value fills the field only once.
		CurrentPassword = _cacheContext.InMemoryCache.Get ("TemporaryPassword");
		ShowCurrentPassword = string.IsNullOrEmpty (CurrentPassword);
		OnPropertyChanged (nameof (IsReachable));
		_cacheContext.InMemoryCache.Remove ("TemporaryPassword");
	}

	private async Task Next ()
	{
		StartExecutingNext ();

		PasswordError = null;
		ConfirmPasswordError = null;
		ErrorText = null;

		// Each failed check sets its own error and ends the busy state before returning, so only
		// the first failure is reported.
		if (string.IsNullOrEmpty (CurrentPassword)) {
			CurrentPasswordError = _localisationService.Get (Localisation.Onboarding.PasswordNotEmpty);
			EndExecutingNext ();
			return;
		}

		if (!ValidatePassword (Password)) {
			PasswordError = _localisationService.Get (Localisation.Onboarding.PasswordCriteria);
			EndExecutingNext ();
			return;
		}

		if (Password != ConfirmPassword) {
			ConfirmPasswordError = _localisationService.Get (Localisation.Onboarding.PasswordsDontMatch);
			EndExecutingNext ();
			return;
		}

		// The confirmation already matched locally, so the new password is sent in both of its
		// argument positions.
		var result = await _apiService.ChangePassword (CurrentPassword, Password, Password, _appInfoService.PackageName);
		if (result.Succeeded) {
			var userCredentials = await _accountStore.GetUserCredentialsAsync ();
			// Clears the stored password so the old one is not used again. The credentials are
			// saved back whether or not any were found.
			if (userCredentials != null) {
				userCredentials.Password = null;
			}
			await _accountStore.SaveUserCredentialsAsync (userCredentials);
			_cacheContext.InMemoryCache.Remove ("TemporaryPassword");
			_cacheContext.PersistedCache.Set ("HasResetPassword", true);
			// TakeLast(1) with ToTask waits for the build stream to complete and returns its last
			// value.
			var build = await _apiService.GetBuild (_appInfoService.PackageName).TakeLast (1).ToTask ();

			// Logs in again with the new password only if the build uses username and password and
			// a username was stored.
			if (build?.Authentication?.LoginType == LoginType.UsernameAndPassword && userCredentials?.Username != null) {
				await _apiService.LoginWithUsernameAndPassword (userCredentials.Username, Password);
			}

			// The subscription is not awaited, so Next goes on to end the busy state while the
			// steps load. The async handler catches its own exceptions, and stream errors go to
			// OnError.
			_apiService.GetOnboardingSteps (_appInfoService.PackageName).TakeLast (1).Subscribe (
				async steps => {
					try {
						await OnNextSteps (steps);
					} catch (Exception ex) {
						OnError (ex);
					}
				},
				OnError);
		} else if (result?.FirstError?.Type == ToolkitErrorType.SamePassword) {
			ErrorText = _localisationService.Get (Localisation.Onboarding.PasswordSameAsOld);
		} else if (result?.FirstError?.Type == ToolkitErrorType.InvalidPassword) {
			// Shows the current password field so the user can correct a prefilled temporary
			// password that was rejected.
			ShowCurrentPassword = true;
			ErrorText = _localisationService.Get (Localisation.Onboarding.CurrentPasswordIncorrect);
		} else {
			ErrorText = _localisationService.Get (General.UnexpectedError);
		}

		EndExecutingNext ();
	}

	private void EndExecutingNext ()
	{
		// Not awaited, so the method returns at once and Next stays disabled for about one more
		// second. Setting the flag refreshes the command.
		Task.Delay (1000).ContinueWith (x => {
			IsExecutingNext = false;
		});
	}

	private void StartExecutingNext ()
	{
		IsExecutingNext = true;
	}

	/// <summary>
	/// Subclasses can override this to handle the steps differently.
	/// </summary>
	protected virtual Task OnNextSteps (StepsResource steps)
	{
		return _stepsManager.HandleSteps (steps);
	}

	private void OnError (Exception ex)
	{
		ErrorText = _localisationService.Get (General.UnexpectedError);
		EndExecutingNext ();
	}

	private bool CanExecuteNext ()
	{
		// Fields holding only whitespace keep Next disabled.
		return IsReachable
			&& !IsExecutingNext
			&& !string.IsNullOrWhiteSpace (CurrentPassword)
			&& !string.IsNullOrWhiteSpace (Password)
			&& !string.IsNullOrWhiteSpace (ConfirmPassword);
	}

	/// <summary>
	/// For example, "Abcdef1!" passes: it has 8 characters, an upper-case A, lower-case letters,
	/// the digit 1 and the special "!". "abcdefg1" fails because it has no upper-case letter and no
	/// special character.
	/// </summary>
	private bool ValidatePassword (string password)
	{
		if (string.IsNullOrEmpty (password)) {
			return false;
		}

		if (password.Length < 8) {
			return false;
		}

		var hasUpper = false;
		var hasLower = false;
		var hasDigit = false;
		var hasSpecial = false;

		// Each character counts toward at most one category. Any character that is not a letter or
		// digit, such as a space, counts as special. A letter that is neither upper nor lower case
		// counts toward none.
		foreach (char c in password) {
			if (char.IsUpper (c))
				hasUpper = true;
			else if (char.IsLower (c))
				hasLower = true;
			else if (char.IsDigit (c))
				hasDigit = true;
			else if (!char.IsLetterOrDigit (c))
				hasSpecial = true;
		}

		return hasUpper && hasLower && hasDigit && hasSpecial;
	}

	private async Task BackToLogin ()
	{
		// Sets the persisted flag before navigating, so it is already stored when the login view
		// model loads.
		_cacheContext.PersistedCache.Set ("SkipAutomaticLogin", true);
		await _navigationService.NavigateTo<LoginViewModel> ();
	}
}
