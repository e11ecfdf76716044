/*
 * Push presenter whose post-present step gives RemovePages five locker page types, namely the
 * get-started, passcode, password and registered pages plus LockerFilePage, and then defers to the
 * base step. LockerPage itself is left out.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZendaLio.Forms.Views.Locker;
using ZendaLio.Portable.Services;
using Xamarin.Forms;

namespace ZendaLio.Forms.Presentation
{
    public class RemoveLockerPagesNotLockerPagePushNavigationPresenter : PushNavigationPresenter
    {
        public RemoveLockerPagesNotLockerPagePushNavigationPresenter(IBackgroundAudioService backgroundAudioService) : base(backgroundAudioService)
        {
        }

        protected override Task HandlePostPresent(Page page, INavigation navigation, ITabPopupNavigation popupNavigation)
        {
            var typesToRemove = new List<System.Type>()
                        {
                            typeof(LockerGetStartedPage),
                            typeof(LockerPasscodePage),
                            typeof(LockerPasswordPage),
                            typeof(LockerRegisteredPage),
                            typeof(LockerFilePage)
                        };

            // RemovePages runs before the base step starts, and the base task is returned as this
            // method's result.
            RemovePages(typesToRemove, navigation);

            return base.HandlePostPresent(page, navigation, popupNavigation);
        }
    }
}
