/*
 * Builds visual elements by generic type or by a runtime Type, passing extra arguments along.
 */
using System;
using Xamarin.Forms;

namespace ZendaLio.Forms.Factories
{
    public interface IViewFactory
    {
        T CreateView<T>(params object[] paramater) where T : VisualElement;

        VisualElement CreateView(Type type, params object[] paramater);
    }
}
