namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The offline banner under the name that the locker pages use.
    /// </summary>
    public class OfflineBannerView : OfflineBanner
    {
    }
}
