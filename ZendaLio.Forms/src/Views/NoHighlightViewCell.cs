using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A list cell that shows no highlight when tapped.
    /// </summary>
    public class NoHighlightViewCell : ViewCell
    {
    }
}
