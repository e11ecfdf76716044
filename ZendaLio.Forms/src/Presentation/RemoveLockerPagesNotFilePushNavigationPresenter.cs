/*
 * Push presenter that, after each presentation, hands the inherited RemovePages a list of four
 * locker page types and then runs the base post-present step. LockerFilePage and LockerPage are
 * not in the list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZendaLio.Forms.Views.Locker;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;
using Xamarin.Forms;

namespace ZendaLio.Forms.Presentation
{
    public class RemoveLockerPagesNotFilePushNavigationPresenter : PushNavigationPresenter
    {
        public RemoveLockerPagesNotFilePushNavigationPresenter(IBackgroundAudioService backgroundAudioService) : base(backgroundAudioService)
        {
        }

        protected override Task HandlePostPresent(Page page, INavigation navigation, ITabPopupNavigation popupNavigation)
        {
            var typesToRemove = new List<System.Type>()
                        {
                            typeof(LockerGetStartedPage),
                            typeof(LockerPasscodePage),
                            typeof(LockerPasswordPage),
                            typeof(LockerRegisteredPage)
                        };

            // RemovePages runs before the base step starts, and the base task is returned as this
            // method's result.
            RemovePages(typesToRemove, navigation);

            return base.HandlePostPresent(page, navigation, popupNavigation);
        }
    }
}
