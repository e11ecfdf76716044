/*
 * Locker offline popup; it adds nothing, so it looks and behaves exactly like ErrorPopupPage.
 */
using ZendaLio.Forms.Views.General;

namespace ZendaLio.Forms.Views.Locker
{
    public class LockerOfflinePopupPage : ErrorPopupPage
    {
        public LockerOfflinePopupPage()
        {
        }
    }
}
