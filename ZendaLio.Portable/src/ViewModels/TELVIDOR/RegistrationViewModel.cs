/*
 * Hosts the four sign-up steps as a fixed list and moves CurrentSection between them in response
 * to the events each step raises. A finished step hands its data to the next step's
 * PreviousSectionData before that step becomes current. When the last step finishes, or any step
 * reports an existing registration, the flow shows an alert and navigates to login. The steps'
 * settings are loaded in the background from the constructor and copied into every step when they
 * arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.TELVIDOR
{
    /// <summary>
    /// Identity-checked sign-up: the steps run in order (details, password, phone number, text
    /// message code), each handing its data to the next. After the last step the user logs in
    /// with the new password.
    /// </summary>
    public class RegistrationViewModel : BrandedViewModel
    {
        readonly INavigationService navigationService;
        readonly IAlertService alertService;

        /// <summary>
        /// This starts on the first step, matching the first entry in SectionViewModels.
        /// </summary>
        TELVIDORSection currentSection = TELVIDORSection.validationDetails;

        public RegistrationViewModel(IViewModelFactory viewModelFactory, ITabApiService apiService, IAppInfoService appInfoService, INavigationService navigationService, IAlertService alertService, ICacheContext cacheContext, IDeviceThemeService themeService, IWorkspaceNameResolver workspaceNameResolver)
            : base(apiService, cacheContext, themeService, workspaceNameResolver)
        {
            this.navigationService = navigationService;
            this.alertService = alertService;

            // The list order is the step order, and both moving forward and moving back find
            // neighbours by index in it.
            SectionViewModels = new List<SectionViewModel>
            {
                viewModelFactory.CreateViewModel<ValidationDetailsViewModel>(),
                viewModelFactory.CreateViewModel<ChoosePasswordViewModel>(),
                viewModelFactory.CreateViewModel<PhoneNumberViewModel>(),
                viewModelFactory.CreateViewModel<OneTimePasswordViewModel>()
            };

            foreach (var section in SectionViewModels)
            {
                section.FinishedSection += OnFinishedSection;
                section.AlreadyRegistered += OnAlreadyRegistered;
                section.ErroredRegistering += OnErroredRegistering;
                section.GoBackSection += OnGoBackSection;
            }

            UpdateBranding();
            // This is not awaited, so the constructor returns before the settings arrive and the
            // steps start without them.
            LoadSettings(apiService, appInfoService.PackageName).FireAndForgetSafeAsync();
        }

        public IList<SectionViewModel> SectionViewModels { get; }

        public TELVIDORSection CurrentSection
        {
            get => currentSection;
            set => SetProperty(ref currentSection, value);
        }

        public override IPresentationOptions GetPresentationOptions() => new PushNavigationPresentationOptions { WrapInNavigationContainer = false };

        /// <summary>
        /// Every step gets the workspace's questions and terms link.
        /// </summary>
        async Task LoadSettings(ITabApiService apiService, string packageName)
        {
            var settings = await apiService.GetTELVIDORSettings(packageName);
            foreach (var section in SectionViewModels)
            {
                // The same settings object is assigned to every step, and the details step
                // rebuilds its answer fields when this assignment raises a change.
                section.TELVIDORSettings = settings;
            }
        }

        async void OnFinishedSection(object sender, SectionData data)
        {
            var index = SectionViewModels.IndexOf((SectionViewModel)sender);
            if (index < SectionViewModels.Count - 1)
            {
                var next = SectionViewModels[index + 1];
                // The data is set before switching so the next step already holds it when shown.
                // For example, when step 0 finishes, index 0 is less than 3, so step 1 receives
                // the data and becomes current.
                next.PreviousSectionData = data;
                CurrentSection = next.Section;
                return;
            }

            // This is reached only from the last step, at index 3 of the four.
            await alertService.DisplayDismissiveAlert("Registration complete", "You can now log in with your username and new password", "OK");
            await navigationService.NavigateTo<LoginViewModel>();
        }

        async void OnAlreadyRegistered(object sender, EventArgs e)
        {
            await alertService.DisplayDismissiveAlert("Already registered", "You are already registered, please log in", "OK");
            await navigationService.NavigateTo<LoginViewModel>();
        }

        async void OnErroredRegistering(object sender, EventArgs e)
        {
            // Only an alert is shown, and CurrentSection is left as it is, so the user stays on
            // the step that failed.
            await alertService.DisplayDismissiveAlert("Registration failed", "Sorry, we could not register you at this time", "OK");
        }

        void OnGoBackSection(object sender, EventArgs e)
        {
            var index = SectionViewModels.IndexOf((SectionViewModel)sender);
            // The first step has nothing before it, so going back from it does nothing.
            if (index > 0)
            {
                CurrentSection = SectionViewModels[index - 1].Section;
            }
        }
    }
}
