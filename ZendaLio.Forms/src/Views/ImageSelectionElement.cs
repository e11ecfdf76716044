namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// File field for pictures: an add button and a preview of each picked picture.
    /// </summary>
    public class ImageSelectionElement : MediaSelectionElement<ImageTemplateView>
    {
    }
}
