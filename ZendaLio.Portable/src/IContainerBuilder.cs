/*
 * Registration contracts for building a dependency container. The generic builder registers
 * singleton or transient mappings by Type, by generic pair, by instance or by factory, then
 * produces a container through Build or BuildScoped. The MVVM builder adds view/view-model and
 * presenter/options pairings that IMvvmContainer can later look up. It also adds factory
 * overloads, and its singleton factory receives the IMvvmContainer.
 */
using System;
namespace ZendaLio.Portable
{
    public interface IMvvmContainerBuilder : IContainerBuilder<IMvvmContainer>
    {
        void RegisterTransientViewAndViewModel(Type viewType, Type viewModelType);
        void RegisterTransientPresenterForPresentationOptions(Type presenterType, Type presentationOptionsType);
        /// <summary>
        /// Exists alongside the inherited overload that takes Func&lt;IContainer,
        /// TImplementation&gt;; the type of the factory argument selects which overload is called.
        /// </summary>
        void RegisterSingleton<TService, TImplementation>(Func<IMvvmContainer, TImplementation> factory)
            where TService : class
            where TImplementation : TService;
        void RegisterTransient<TService, TImplementation>(Func<IContainer, TImplementation> factory)
            where TService : class
            where TImplementation : TService;
    }
    /// <summary>
    /// TContainer must be a class that implements IContainer, which ties the result of Build to the
    /// resolution API.
    /// </summary>
    public interface IContainerBuilder<TContainer> where TContainer : class, IContainer
    {
        void RegisterSingleton(Type serviceType, Type implementationType);
        void RegisterSingleton<TService, TImplementation>()
            where TImplementation : TService;
        void RegisterSingleton<TService>(TService implmentationInstance) where TService : class;
        void RegisterSingleton<TService, TImplementation>(Func<IContainer, TImplementation> factory)
            where TService : class
            where TImplementation : TService;
        void RegisterTransient(Type serviceType, Type implementationType);
        void RegisterTransient<TService, TImplementation>()
            where TImplementation : TService;
        TContainer Build();
        TContainer BuildScoped();
    }
}
