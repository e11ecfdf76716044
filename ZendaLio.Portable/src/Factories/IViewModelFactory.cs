/*
 * Creates view models by runtime Type or by generic argument, each with or without a
 * navigation-params object.
 */
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Portable.Factories
{
    public interface IViewModelFactory
    {
        /// <summary>
        /// The runtime-type overloads return IBaseViewModel, so callers needing the concrete type
        /// must cast.
        /// </summary>
        IBaseViewModel CreateViewModel(System.Type viewModelType);
        
        TViewModel CreateViewModel<TViewModel>() where TViewModel : class, IBaseViewModel;
        
        IBaseViewModel CreateViewModel<TNavigationParams>(System.Type viewModelType, TNavigationParams navParams) 
            where TNavigationParams : class, INavParams;

        /// <summary>
        /// TViewModel must implement IBaseViewModel&lt;TNavigationParams&gt;, so a mismatched
        /// params type fails at compile time.
        /// </summary>
        TViewModel CreateViewModel<TViewModel, TNavigationParams>(TNavigationParams navParams) 
            where TViewModel : class, IBaseViewModel<TNavigationParams>
            where TNavigationParams : class, INavParams;
    }
}
