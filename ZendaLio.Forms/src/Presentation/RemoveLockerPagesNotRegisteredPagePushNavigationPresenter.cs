/*
 * Push presenter whose post-present step gives RemovePages five locker page types, including
 * LockerFilePage and LockerPage but not LockerRegisteredPage, and then returns the base
 * post-present task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZendaLio.Forms.Views.Locker;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using Xamarin.Forms;

namespace ZendaLio.Forms.Presentation
{
    public class RemoveLockerPagesNotRegisteredPagePushNavigationPresenter : PushNavigationPresenter
    {
        public RemoveLockerPagesNotRegisteredPagePushNavigationPresenter(IBackgroundAudioService backgroundAudioService) : base(backgroundAudioService)
        {
        }

        protected override Task HandlePostPresent(Page page, INavigation navigation, ITabPopupNavigation popupNavigation)
        {
            // This list is the only difference from the other push removal presenters, so changing
            // which pages survive means editing these types.
            var typesToRemove = new List<System.Type>()
                        {
                            typeof(LockerGetStartedPage),
                            typeof(LockerPasscodePage),
                            typeof(LockerPasswordPage),
                            typeof(LockerFilePage),
                            typeof(LockerPage)
                        };

            RemovePages(typesToRemove, navigation);

            return base.HandlePostPresent(page, navigation, popupNavigation);
        }
    }
}
