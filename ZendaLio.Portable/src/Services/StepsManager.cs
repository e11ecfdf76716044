/*
 * Decides where to send the user from a list of onboarding steps. HandleSteps keeps only this
 * app's steps and shows an update alert if any required step is one it can't handle. Otherwise it
 * picks the lowest-index step that is required or not skipped and opens the matching first-time or
 * retroactive page. With nothing to handle, it opens the app library unless told to skip that. The
 * callback runs once before this, given the chosen step or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Onboarding;
using UserOnboardingStep = ZendaLio.Portable.Models.UserOnboardingStep;

namespace ZendaLio.Portable.Services
{
    public class StepsManager : IStepsManager
    {
        private readonly INavigationService _navigationService;
        private readonly IAlertService _alertService;
        private readonly ILocalisationService _localisationService;
        private readonly IAppInfoService _appInfoService;
        
        // Steps this device knows how to handle
        private readonly List<string> _knownSteps = new List<string>
        {
            OnboardingSteps.ResetPassword,
            OnboardingSteps.SetupRecoveryMethods
        };

        public StepsManager(INavigationService navigationService, IAlertService alertService, ILocalisationService localisationService, IAppInfoService appInfoService)
        {
            _navigationService = navigationService;
            _alertService = alertService;
            _localisationService = localisationService;
            _appInfoService = appInfoService;
        }
        
        /// <summary>
        /// Returns the step it navigated to, or null when it went to lorbedor library or showed the
        /// update alert; preExecuteCallback runs before any navigation or alert.
        /// </summary>
        public async Task<string> HandleSteps(StepsResource stepsResource, ToolkitUrl toolkitUrl = null, Func<string, Task> preExecuteCallback = null, bool skipDefaultNavigation = false)
        {
            if (preExecuteCallback == null)
            {
                // A no-op default lets every branch invoke the callback without a null check.
                preExecuteCallback = step => Task.CompletedTask;
            }
            
            // Steps for a different package are ignored, and null entries are dropped by the
            // null-conditional. The query is lazy, so it runs again for each Any and Where below.
            var incompleteSteps = stepsResource?.Steps?.Where(s => s?.PackageName == _appInfoService.PackageName);
            
            if (incompleteSteps == null || !incompleteSteps.Any())
            {
                await preExecuteCallback(null);
                
                // skipDefaultNavigation only suppresses this library fallback; the step pages
                // below navigate regardless of it.
                if (!skipDefaultNavigation)
                {
                    await _navigationService.NavigateTo<AppLibraryViewModel, AppLibraryNavParams>(new AppLibraryNavParams
                    {
                        ToolkitUrl = toolkitUrl,
                    });
                }
                
                return null;
            }
            
            // A required step this device can't handle means lorbedor needs updating
            if (incompleteSteps.Any(s => s.Required && !_knownSteps.Contains(s.OnboardingStep)))
            {
                // No step is entered, so the callback gets null. This check runs before a step is
                // chosen, so an unknown required step blocks even a known step with a lower index.
                await preExecuteCallback(null);;
                
                // The alert path never navigates, whatever skipDefaultNavigation says.
                await _alertService.DisplayDismissiveAlert(
                    _localisationService.Get(Onboarding.UpdateRequired),
                    _localisationService.Get(Onboarding.PleaseUpdate),
                    _localisationService.Get(General.Ok));
                
                return null;
            }
            
            // Determine the next step
            var nextStep = incompleteSteps
                .Where(s => s.Required || !s.Skipped)
                .OrderBy(s => s.Index)
                .FirstOrDefault()?
                .OnboardingStep;

            // Example: ResetPassword at Index 0, optional and skipped, is filtered out, so
            // SetupRecoveryMethods at Index 1, required, becomes nextStep. If every step is
            // optional and skipped, nextStep is null and the final branch runs.
            if (nextStep == OnboardingSteps.ResetPassword)
            {
                await preExecuteCallback(nextStep);

                // A null resource or a null PendingRegistration counts as false, which selects the
                // retroactive page.
                if (stepsResource?.PendingRegistration ?? false)
                {
                    await _navigationService.NavigateTo<NewPasswordViewModel>();
                }
                else
                {
                    await _navigationService.NavigateTo<NewPasswordRetroactiveViewModel>();
                }

                return nextStep;
            }

            else if (nextStep == OnboardingSteps.SetupRecoveryMethods)
            {
                await preExecuteCallback(nextStep);

                if (stepsResource?.PendingRegistration ?? false)
                {
                    await _navigationService.NavigateTo<SetMobileRecoveryViewModel>();
                }
                else
                {
                    await _navigationService.NavigateTo<SetMobileRecoveryRetroactiveViewModel>();
                }

                return nextStep;
            }

            // Incomplete steps, but not anything this device can handle.
            else
            {
                // Reached when nextStep is null or is an optional step this device doesn't handle;
                // it behaves like the empty case above.
                await preExecuteCallback(null);
                
                if (!skipDefaultNavigation)
                {
                    await _navigationService.NavigateTo<AppLibraryViewModel, AppLibraryNavParams>(new AppLibraryNavParams
                    {
                        ToolkitUrl = toolkitUrl,
                    });
                }
                
                return null;
            }
        }
    }
}
