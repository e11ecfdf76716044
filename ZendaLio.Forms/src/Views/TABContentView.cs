using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The base of the content views shown inside the details page.
    /// </summary>
    public class TABContentView : ContentView
    {
    }
}
