using System;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;

namespace ZendaLio.Forms.Factories
{
    /// <summary>
    /// Creates views through the app's service provider: the arguments given fill the matching
    /// constructor parameters, and the provider the others (the services the view takes).
    /// </summary>
    public class ViewFactory : IViewFactory, IBoundViewFactory
    {
        private readonly IServiceProvider _serviceProvider;

        public ViewFactory(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public T CreateView<T>(params object[] paramater) where T : VisualElement
        {
            return (T)CreateView(typeof(T), paramater);
        }

        public VisualElement CreateView(Type type, params object[] paramater)
        {
            return (VisualElement)ActivatorUtilities.CreateInstance(_serviceProvider, type, paramater ?? Array.Empty<object>());
        }
    }
}
