/*
 * Locker unavailable popup; it adds nothing, so it looks and behaves exactly like ErrorPopupPage.
 */
using ZendaLio.Forms.Views.General;

namespace ZendaLio.Forms.Views.Locker
{
    public class LockerUnavailablePopupPage : ErrorPopupPage
    {
        public LockerUnavailablePopupPage()
        {
        }
    }
}
