/*
 * Offers the two ways out of the must-register screen. On appearing, it refreshes the branding and
 * raises a change for IsReachable so bindings read it again. Its two navigation commands each push
 * a single screen through the navigation service. All three commands are built in the constructor
 * from the command factory, and the navigation ones are async commands whose tasks are the
 * navigation calls themselves.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Onboarding;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Shown when a login succeeds for an account that still has to be registered: the user
    /// either registers with the temporary login or goes back to log in.
    /// </summary>
    public class MustRegisterViewModel : BrandedViewModel
    {
        private readonly INavigationService _navigationService;

        public MustRegisterViewModel(
            ITabApiService apiService,
            IChangeableCommandFactory commandFactory,
            INavigationService navigationService,
            ICacheContext cacheContext,
            IDeviceThemeService themeService,
            IWorkspaceNameResolver workspaceNameResolver)
            : base(apiService, cacheContext, themeService, workspaceNameResolver)
        {
            _navigationService = navigationService;

            AppearingCommand = commandFactory.Create(Appearing);
            NavigateToNewUserRegistrationCommand = commandFactory.CreateAsync(NavigateToNewUserRegistration);
            NavigateToLoginCommand = commandFactory.CreateAsync(NavigateToLogin);
        }

        public ICommand AppearingCommand { get; }
        public ICommand NavigateToNewUserRegistrationCommand { get; }
        public ICommand NavigateToLoginCommand { get; }

        /// <summary>
        /// This is the same push without WrapInNavigationContainer that the registration flow uses
        /// for its screen.
        /// </summary>
        public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions { WrapInNavigationContainer = false };

        private void Appearing()
        {
            UpdateBranding();
            // IsReachable comes from the base class, and raising its change on every appearance
            // makes bound views read its current value again.
            OnPropertyChanged(nameof(IsReachable));
        }

        private Task NavigateToNewUserRegistration() => _navigationService.NavigateTo<NewUserRegistrationViewModel>();

        private Task NavigateToLogin() => _navigationService.NavigateTo<LoginViewModel>();
    }
}
