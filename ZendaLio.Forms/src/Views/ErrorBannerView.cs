namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The error banner (Text, ShowFieldIndicator) under the name that forms and field views use.
    /// </summary>
    public class ErrorBannerView : ErrorBanner
    {
    }
}
