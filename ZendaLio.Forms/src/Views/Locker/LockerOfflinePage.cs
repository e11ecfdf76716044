/*
 * Locker-specific subclass of the shared error popup, adding no behaviour of its own.
 */
using ZendaLio.Forms.Views.General;

namespace ZendaLio.Forms.Views.Locker
{
    public sealed class LockerOfflinePage : ErrorPopupPage
    {
        #region Constructor
        public LockerOfflinePage() : base()
        {

        }
        #endregion
    }
}
