/*
 * Presents a page modally: the prepared page, possibly wrapped in a TabNavigationPage, is pushed
 * onto the modal stack with the default animation.
 */
using System.Threading.Tasks;
using ZendaLio.Portable.Presentation;
using Xamarin.Forms;

namespace ZendaLio.Forms.Presentation
{
    public class PushModalNavigationPresenter : BasePresenter
    {
        protected override Task Navigate(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, IPresentationOptions presentationOptions)
        {
            return navigation.PushModalAsync(page);
        }
    }
}
