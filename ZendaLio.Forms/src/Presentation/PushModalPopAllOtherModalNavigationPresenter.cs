/*
 * Presents a page modally after dismissing every modal already open, so the new page ends up as
 * the only modal.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZendaLio.Forms.Presentation
{
    public class PushModalPopAllOtherModalNavigationPresenter : PushModalNavigationPresenter 
    {
        /// <summary>
        /// The other modals are popped, and the pops awaited, before the page is pushed.
        /// </summary>
        protected override async Task Navigate(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, Portable.Presentation.IPresentationOptions presentationOptions)
        {
            await RemoveAllModals(page, navigation);
            await base.Navigate(page, navigation, popupNavigation, presentationOptions);
        }

        Task RemoveAllModals(Page page, INavigation navigation)
        {
            var popTasks = new List<Task>();

            // One pop is started for each modal in a snapshot of the stack, without waiting for
            // the others. WhenAll completes once every pop has finished, or faults if any of them
            // does.
            navigation.ModalStack.ToList().ForEach(m =>
            {
                popTasks.Add(navigation.PopModalAsync());
            });

            return Task.WhenAll(popTasks);
        }
    }
}
