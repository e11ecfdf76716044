/*
 * Navigates by view model type. Each NavigateTo overload wraps view model creation in a delegate
 * and hands it to Present. On the main thread the container builds the view model and the page
 * mapped to its type and binds the two. The presenter mapped to the options' type then shows the
 * page. The caller's task completes with the view model only after presentation, or faults with
 * whatever a step threw.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Xamarin.Forms;
using ZendaLio.Forms.Factories;
using ZendaLio.Forms.Presentation;
using ZendaLio.Portable;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Forms.Services
{
    /// <summary>
    /// View-model-first navigation: the container makes the view model and the page registered for
    /// it, and the presenter registered for the presentation options shows the page.
    /// </summary>
    public partial class NavigationService
    {
        private readonly IMvvmContainer _container;

        public NavigationService(IMvvmContainer container, IViewFactory viewFactory, IInsightsService insightsService, ICacheService cacheService,
            IAppStateService appStateService, ICacheContext cacheContext, IPopupNavigation popupNavigation, IBackgroundAudioService backgroundAudioService)
        {
            _container = container;
            _viewFactory = viewFactory;
            _insightsService = insightsService;
            _cacheService = cacheService;
            _appStateService = appStateService;
            _cacheContext = cacheContext;
            _popupNavigation = popupNavigation;
            _backgroundAudioService = backgroundAudioService;
        }

        public Task<TViewModel> NavigateTo<TViewModel, TNavigationParams>(TNavigationParams navParams, IPresentationOptions presentationOptions)
            where TViewModel : class, IBaseViewModel<TNavigationParams> where TNavigationParams : class, INavParams
        {
            // Creation is deferred in a lambda so that the view model is built on the main thread,
            // not the caller's.
            return Present(() => _container.CreateViewModel<TViewModel, TNavigationParams>(navParams), presentationOptions);
        }

        public Task<TViewModel> NavigateTo<TViewModel, TNavigationParams>(TNavigationParams navParams)
            where TViewModel : class, IBaseViewModel<TNavigationParams> where TNavigationParams : class, INavParams
        {
            // Null options make Present use the view model's own.
            return Present(() => _container.CreateViewModel<TViewModel, TNavigationParams>(navParams), null);
        }

        public Task<TViewModel> NavigateTo<TViewModel>() where TViewModel : class, IBaseViewModel
        {
            return Present(() => _container.CreateViewModel<TViewModel>(), null);
        }

        public Task<TViewModel> NavigateTo<TViewModel>(IPresentationOptions presentationOptions) where TViewModel : class, IBaseViewModel
        {
            return Present(() => _container.CreateViewModel<TViewModel>(), presentationOptions);
        }

        /// <summary>
        /// Makes the view model, its page and the presenter on the main thread, and completes once
        /// the presenter has shown the page. Without options given, the view model's own say how.
        /// </summary>
        private Task<TViewModel> Present<TViewModel>(System.Func<TViewModel> createViewModel, IPresentationOptions presentationOptions) where TViewModel : class, IBaseViewModel
        {
            // The completion source links the posted work to the returned task, because
            // BeginInvokeOnMainThread gives nothing to await.
            var presented = new TaskCompletionSource<TViewModel>();

            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // Any exception from here on, including one from null options or a failed
                    // cast, is caught and handed to the caller's task instead of being lost in the
                    // posted callback.
                    var viewModel = createViewModel();
                    presentationOptions ??= viewModel.GetPresentationOptions();
                    // The page type comes from TViewModel, the static type, not from the view
                    // model's runtime type.
                    var page = (Page)_container.Retrieve(_container.PageTypeForViewModel(typeof(TViewModel)));
                    page.BindingContext = viewModel;

                    // Presenters are found by the options' runtime type, so a new options class
                    // needs a presenter registered for it.
                    var presenter = (IPresenter)_container.Retrieve(_container.PresenterTypeForPresentationOptions(presentationOptions.GetType()));
                    await presenter.Present(page, Navigation, new TabPopupNavigation(_popupNavigation), presentationOptions);

                    presented.SetResult(viewModel);
                }
                catch (System.Exception exception)
                {
                    presented.SetException(exception);
                }
            });

            // Awaiting this does not block the main thread; the task ends when the presenter's
            // task ends.
            return presented.Task;
        }
    }
}
