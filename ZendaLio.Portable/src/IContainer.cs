/*
 * Resolves services either by runtime Type or by generic type. The MVVM variant also maps
 * view-model types to page types and presentation-option types to presenter types.
 */
using System;
using ZendaLio.Portable.Factories;
namespace ZendaLio.Portable
{
    public interface IContainer
    {
        object Retrieve(Type serviceType);
        TService Retrieve<TService>() where TService : class;
    }
    public interface IMvvmContainer : IContainer, IViewModelFactory
    {
        Type PageTypeForViewModel(Type viewModelType);
        Type PresenterTypeForPresentationOptions(Type presentationOptionsType);
    }
}
