/*
 * Shows the terms handed in through Init in a pushed popup. Accepting stores true under
 * "AcceptedTerms" in the persisted cache and then pops the popup. Dismissing only pops it, and the
 * link command runs only for a non-empty string.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Popup with the workspace's terms and conditions. Accepting them is remembered on this
    /// device; closing the popup leaves them unaccepted.
    /// </summary>
    public class TermsViewModel : BaseViewModel, IBaseViewModel<TermsNavParams>
    {
        private readonly INavigationService _navigationService;
        private readonly IWebBrowserService _webBrowserService;
        private readonly ICacheContext _cacheContext;

        private TAndCs _terms;

        public TermsViewModel(IChangeableCommandFactory commandFactory, INavigationService navigationService, IWebBrowserService webBrowserService, ICacheContext cacheContext)
        {
            _navigationService = navigationService;
            _webBrowserService = webBrowserService;
            _cacheContext = cacheContext;

            AcceptTermsCommand = commandFactory.CreateAsync(AcceptTerms);
            DismissTermsCommand = commandFactory.CreateAsync(() => _navigationService.PopPopupAsync());
            // The can-execute test uses the same as-cast, so a link that isn't a string counts as
            // empty and the command stays disabled.
            OpenLinkCommand = commandFactory.CreateAsync<object>(link => _webBrowserService.OpenWebBrowser(link as string), link => !string.IsNullOrEmpty(link as string));
        }

        public ICommand AcceptTermsCommand { get; }
        public ICommand DismissTermsCommand { get; }

        /// <summary>
        /// Opens a link tapped inside the terms in the browser.
        /// </summary>
        public ICommand OpenLinkCommand { get; }

        public TAndCs Terms
        {
            get => _terms;
            set => SetProperty(ref _terms, value);
        }

        public override IPresentationOptions GetPresentationOptions() => new PushPopupNavigationPresentationOptions();

        public void Init(TermsNavParams navigationParams)
        {
            // Null parameters leave Terms null rather than throwing.
            Terms = navigationParams?.Terms;
        }

        private Task AcceptTerms()
        {
            // The flag is written before the pop starts, so it is kept even if popping fails.
            _cacheContext.PersistedCache.Set("AcceptedTerms", true);
            return _navigationService.PopPopupAsync();
        }
    }
}
