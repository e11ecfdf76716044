using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The base of the app's plain content pages.
    /// </summary>
    public class BaseContentPage : ContentPage
    {
    }
}
