using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// This non-generic base lets view models be handled without knowing their navigation parameter
    /// type.
    /// </summary>
    public interface IBaseViewModel
    {
        IDeviceInfoService Device { get; set; }
        /// <summary>
        /// Set-only: the view model receives the service but does not expose it.
        /// </summary>
        IWeakConnectivity ConnectivityService { set; }
        IPresentationOptions GetPresentationOptions();
    }

    /// <summary>
    /// Base interface for all viewmodels. Defines a viewmodel which expects to be initialised with type TNavigationParams
    /// </summary>
    /// <typeparam name="TNavigationParams">The type of the parameters that this viewmodel takes.</typeparam>
    public interface IBaseViewModel<TNavigationParams> : IBaseViewModel where TNavigationParams : class, NavParams.INavParams
    {
        /// <summary>
        /// Initialises the ViewModel with the given navigation parameters, which can be used to customising the starting state of the page.
        /// </summary>
        /// <param name="navigationParams">The navigation params used to initialise this viewmodel (optional)</param>
        void Init(TNavigationParams navigationParams);
    }
}
