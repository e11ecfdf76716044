/*
 * An MvvmContainerAdapter that stores itself in the static Instance when constructed, so code
 * without injection can reach it. Each new Container replaces the previous one, and Instance is
 * null until the first is built.
 */
using System;
using System.Collections.Generic;

namespace ZendaLio.Portable
{
    public class Container : MvvmContainerAdapter
    {
        private static IMvvmContainer _instance;
        public static IMvvmContainer Instance => _instance;

        public Container(IServiceProvider provider, IDictionary<Type, Type> viewModelTypeToPageType, IDictionary<Type, Type> presentationOptionsTypeToPresenterType) : base(provider, viewModelTypeToPageType, presentationOptionsTypeToPresenterType)
        {
            _instance = this;
        }
    }
}
