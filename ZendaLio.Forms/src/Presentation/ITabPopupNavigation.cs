using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace ZendaLio.Forms.Presentation
{
    /// <summary>
    /// The popup stack as the presenters use it.
    /// </summary>
    public interface ITabPopupNavigation
    {
        int PopupStackCount();

        Task PopAllAsync(bool animate);

        Task PushAsync(PopupPage page, bool animate);
    }
}
