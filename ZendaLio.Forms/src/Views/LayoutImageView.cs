using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Image used by the layout views (clock faces and hands, icons).
    /// </summary>
    public class LayoutImageView : Image
    {
    }
}
