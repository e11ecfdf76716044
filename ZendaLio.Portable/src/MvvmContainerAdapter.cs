/*
 * Extends the service-provider adapter with view-model creation and two type lookups. Each view
 * model is resolved from the provider and given device-info and connectivity services. Only after
 * that does it receive its navigation parameters through Init. The page and presenter lookups read
 * dictionaries that the builder's registration methods fill.
 */
using System;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using System.Collections.Generic;
using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Portable
{
    public class MvvmContainerAdapter : ContainerAdapter, IMvvmContainer, IViewModelFactory
    {
        private readonly IDictionary<Type, Type> _viewModelTypeToPageType;
        private readonly IDictionary<Type, Type> _presentationOptionsTypeToPresenterType;

        public MvvmContainerAdapter(IServiceProvider provider, IDictionary<Type, Type> viewModelTypeToPageType, IDictionary<Type, Type> presentationOptionsTypeToPresenterType) : base(provider)
        {
            _viewModelTypeToPageType = viewModelTypeToPageType;
            _presentationOptionsTypeToPresenterType = presentationOptionsTypeToPresenterType;
        }

        public IBaseViewModel CreateViewModel(Type viewModelType)
        {
            return RetrieveViewModel(viewModelType);
        }

        public TViewModel CreateViewModel<TViewModel>() where TViewModel : class, IBaseViewModel
        {
            // Returns null rather than throwing when the resolved object is not a TViewModel.
            return CreateViewModel(typeof(TViewModel)) as TViewModel;
        }

        public TViewModel CreateViewModel<TViewModel, TNavigationParams>(TNavigationParams navParams)
            where TViewModel : class, IBaseViewModel<TNavigationParams>
            where TNavigationParams : class, INavParams
        {
            var viewModel = RetrieveViewModel<TViewModel>();

            // Runs after Device and ConnectivityService are assigned, so Init can rely on them.
            viewModel.Init(navParams);

            return viewModel;
        }

        private IBaseViewModel RetrieveViewModel(Type viewModelType)
        {
            // If the type is unregistered or is not an IBaseViewModel, viewModel is null and the
            // next line throws a NullReferenceException.
            var viewModel = Retrieve(viewModelType) as IBaseViewModel;

            // Both services are resolved from this same provider, and each is null if it is not
            // registered.
            viewModel.Device = Retrieve<ZendaLio.Portable.Services.IDeviceInfoService>();
            viewModel.ConnectivityService = Retrieve<ZendaLio.Portable.Services.IWeakConnectivity>();

            return viewModel;
        }

        private TViewModel RetrieveViewModel<TViewModel>() where TViewModel : class, IBaseViewModel
        {
            return RetrieveViewModel(typeof(TViewModel)) as TViewModel;
        }

        public IBaseViewModel CreateViewModel<TNavigationParams>(Type viewModelType, TNavigationParams navParams)
            where TNavigationParams : class, INavParams
        {
            var baseViewModel = RetrieveViewModel(viewModelType);

            // A view model that takes other parameter types, or none, is returned without calling
            // Init, and navParams is dropped.
            if (baseViewModel is IBaseViewModel<TNavigationParams> basViewModelWithNavigationParams)
            {
                basViewModelWithNavigationParams.Init(navParams);
            }

            return baseViewModel;
        }

        public Type PageTypeForViewModel(Type viewModelType)
        {
            // Throws KeyNotFoundException for a view model never mapped by
            // RegisterTransientViewAndViewModel. The presenter lookup below follows the same rule
            // for its options type.
            return _viewModelTypeToPageType[viewModelType];
        }

        public Type PresenterTypeForPresentationOptions(Type presentationOptionsType)
        {
            return _presentationOptionsTypeToPresenterType[presentationOptionsType];
        }
    }
}
