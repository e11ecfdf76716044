using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZendaLio.Forms.Presentation
{
    public class PushModalPopAllOtherModalNavigationPresenter : PushModalNavigationPresenter 
    {
        protected override Page Prepare(Page page, INavigation navigation, ITabPopupNavigation popupNavigation, Portable.Presentation.IPresentationOptions presentationOptions)
        {
            RemoveAllModals(page, navigation);
            return base.Prepare(page, navigation, popupNavigation, presentationOptions);
        }

        /// <summary>
        /// Works from a snapshot of the modal stack and requests one pop for each modal present.
        /// </summary>
        void RemoveAllModals(Page page, INavigation navigation)
        {
            var popTasks = new List<Task>();

            navigation.ModalStack.ToList().ForEach(m =>
            {
                popTasks.Add(navigation.PopModalAsync());
            });

            Task.WhenAll(popTasks).ConfigureAwait(false);
        }
    }
}
