/*
 * Popup presenter whose post-present step hands RemovePages all six locker page types, the widest
 * list among these presenters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZendaLio.Forms.Views.Locker;
using Xamarin.Forms;

namespace ZendaLio.Forms.Presentation
{
    public class RemoveLockerPagesPushPopupNavigationPresenter : PushPopupNavigationPresenter
    {
        protected override Task HandlePostPresent(Page page, INavigation navigation, ITabPopupNavigation popupNavigation)
        {
            var typesToRemove = new List<System.Type>()
                        {
                            typeof(LockerGetStartedPage),
                            typeof(LockerRegisteredPage),
                            typeof(LockerPasscodePage),
                            typeof(LockerPasswordPage),
                            typeof(LockerFilePage),
                            typeof(LockerPage)
                        };

            RemovePages(typesToRemove, navigation);

            // Unlike the push variants, it does not call the base HandlePostPresent; it finishes
            // with a completed task.
            return Task.CompletedTask;
        }
    }
}
