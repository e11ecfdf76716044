/*
 * Exposes an IServiceProvider through IContainer by forwarding both Retrieve overloads to
 * GetService. Asking for an unregistered type therefore yields null rather than throwing.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace ZendaLio.Portable
{
    public class ContainerAdapter : IContainer
    {
        private readonly IServiceProvider _provider;

        public ContainerAdapter(IServiceProvider provider)
        {
            _provider = provider;
        }

        public object Retrieve(Type serviceType)
        {
            return _provider.GetService(serviceType);
        }

        public TService Retrieve<TService>() where TService : class
        {
            return _provider.GetService<TService>();
        }
    }
}
