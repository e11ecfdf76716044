/*
 * Collects service registrations, plus view-model-to-page and options-to-presenter mappings, and
 * turns them into containers. Registrations go into one ServiceCollection. The two mapping
 * dictionaries are passed by reference to every container built, so mappings added later are
 * visible to containers that already exist. Factory registrations give the factory a fresh adapter
 * over the resolving provider each time it runs.
 */
using System;
using System.Collections.Concurrent;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Portable
{
    public class MvvmContainerBuilder : IMvvmContainerBuilder
    {
        protected readonly ServiceCollection _serviceCollection;

        private readonly ConcurrentDictionary<Type, Type> _viewModelTypeToPageType = new ConcurrentDictionary<Type, Type>();

        private readonly ConcurrentDictionary<Type, Type> _presentationOptionsTypeToPresenterType = new ConcurrentDictionary<Type, Type>();

        public MvvmContainerBuilder()
        {
            _serviceCollection = new ServiceCollection();
        }

        /// <summary>
        /// Each Build or BuildScoped call makes a new provider from the same registrations, so
        /// singletons are not shared between containers. Build also replaces the static
        /// Container.Instance, while BuildScoped leaves it untouched.
        /// </summary>
        public IMvvmContainer Build()
        {
            return new Container(_serviceCollection.BuildServiceProvider(), _viewModelTypeToPageType, _presentationOptionsTypeToPresenterType);
        }

        public IMvvmContainer BuildScoped()
        {
            return new MvvmContainerAdapter(_serviceCollection.BuildServiceProvider(), _viewModelTypeToPageType, _presentationOptionsTypeToPresenterType);
        }

        public void RegisterSingleton(Type serviceType, Type implementationType)
        {
            _serviceCollection.AddSingleton(serviceType, implementationType);
        }

        public void RegisterSingleton<TService, TImplementation>() where TImplementation : TService
        {
            RegisterSingleton(typeof(TService), typeof(TImplementation));
        }

        public void RegisterSingleton<TService, TImplementation>(Func<IContainer, TImplementation> factory)
            where TService : class where TImplementation : TService
        {
            // The factory runs on first resolution. It sees an adapter over the provider doing the
            // resolving, not the container that Build returned.
            _serviceCollection.AddSingleton<TService>(provider => factory(new MvvmContainerAdapter(provider, _viewModelTypeToPageType, _presentationOptionsTypeToPresenterType)));
        }

        public void RegisterSingleton<TService>(TService implmentationInstance) where TService : class
        {
            _serviceCollection.AddSingleton<TService>(implmentationInstance);
        }

        public void RegisterTransient(Type serviceType, Type implementationType)
        {
            _serviceCollection.AddTransient(serviceType, implementationType);
        }

        public void RegisterTransient<TService, TImplementation>() where TImplementation : TService
        {
            RegisterTransient(typeof(TService), typeof(TImplementation));
        }

        public void RegisterTransient<TService, TImplementation>(Func<IContainer, TImplementation> factory)
            where TService : class where TImplementation : TService
        {
            // Unlike the other registration methods, TryAddTransient does nothing when TService
            // already has a registration, so the earlier registration stays in effect.
            _serviceCollection.TryAddTransient<TService>(provider => factory(new MvvmContainerAdapter(provider, _viewModelTypeToPageType, _presentationOptionsTypeToPresenterType)));
        }

        public void RegisterTransientViewAndViewModel(Type viewType, Type viewModelType)
        {
            RegisterTransient(viewType, viewType);
            RegisterTransient(viewModelType, viewModelType);
            // TryAdd keeps the first mapping. A second view registered for the same view model is
            // added to DI, but the page lookup still returns the first view.
            _viewModelTypeToPageType.TryAdd(viewModelType, viewType);
        }

        public void RegisterTransientPresenterForPresentationOptions(Type presenterType, Type presentationOptionsType)
        {
            RegisterTransient(presenterType, presenterType);
            RegisterTransient(presentationOptionsType, presentationOptionsType);
            // Presenters follow the same first-wins rule, keyed by options type.
            _presentationOptionsTypeToPresenterType.TryAdd(presentationOptionsType, presenterType);
        }

        public void RegisterSingleton<TService, TImplementation>(Func<IMvvmContainer, TImplementation> factory)
            where TService : class where TImplementation : TService
        {
            _serviceCollection.AddSingleton<TService>(provider => factory(new MvvmContainerAdapter(provider, _viewModelTypeToPageType, _presentationOptionsTypeToPresenterType)));
        }
    }
}
