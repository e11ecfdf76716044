using System.Threading.Tasks;
using Xamarin.Forms;
using ZendaLio.Portable.Presentation;

namespace ZendaLio.Forms.Presentation
{
    /// <summary>
    /// Shows a page in the way that one kind of presentation options asks for.
    /// </summary>
    public interface IPresenter
    {
        Task Present(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, IPresentationOptions presentationOptions);
    }
}
