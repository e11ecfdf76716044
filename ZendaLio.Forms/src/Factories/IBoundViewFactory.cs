using Xamarin.Forms;

namespace ZendaLio.Forms.Factories
{
    public interface IBoundViewFactory
    {
        /// <summary>
        /// Creates a view that is bound to its view model from the start: the arguments go to the
        /// view's constructor, which makes the view model from them.
        /// </summary>
        T CreateView<T>(params object[] paramater) where T : VisualElement;
    }
}
