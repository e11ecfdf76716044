/*
 * Shows a block of HTML in a branded modal. Init copies the HTML from the navigation parameters
 * into the bindable HtmlContent property. Branding is applied once during construction, and
 * CloseCommand closes the modal through the navigation service.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    public class HtmlInfoViewModel : BrandedViewModel, IBaseViewModel<HtmlInfoNavParams>
    {
        private readonly INavigationService _navigationService;

        /// <summary>
        /// Backing field for HtmlContent. It is written through SetProperty so that a binding view
        /// can pick up the value set in Init.
        /// </summary>
        private string _htmlContent;

        public HtmlInfoViewModel(IChangeableCommandFactory commandFactory, IDeviceThemeService deviceThemeService,
            INavigationService navigationService, ITabApiService tabApiService, ICacheContext cacheContext, IWorkspaceNameResolver workspaceNameResolver) : base(tabApiService, cacheContext, deviceThemeService, workspaceNameResolver)
        {
            _navigationService = navigationService;
            CloseCommand = commandFactory.CreateAsync(Close);

            // Runs during construction, before Init supplies any content.
            UpdateBranding();
        }

        public ICommand CloseCommand { get; }

        public string HtmlContent
        {
            get => _htmlContent; set => SetProperty(ref _htmlContent, value);
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            // Pushed as a modal without the "pop all other modals" option used by the contact and
            // likes views, so any modals already open stay underneath it.
            return new PushModalNavigationPresentationOptions() { WrapInNavigationContainer = true };
        }

        public void Init(HtmlInfoNavParams navigationParams)
        {
            HtmlContent = navigationParams.HtmlContent;
        }

        /// <summary>
        /// Returns the CloseModal task so that the async CloseCommand awaits it.
        /// </summary>
        public Task Close()
        {
            return _navigationService.CloseModal();
        }
    }
}
