namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Audio player view. A renderer plays Source in the background player and shows its
    /// controls, Filename and featured image.
    /// </summary>
    public class AudioView : MediaView
    {
    }
}
