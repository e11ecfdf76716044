using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The start screen's splash; a renderer draws the platform's splash layout and logo.
    /// </summary>
    public class SplashView : View
    {
    }
}
