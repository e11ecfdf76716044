/*
 * Lets a view give its title bar colour as a string.
 */
namespace ZendaLio.Forms.Views
{
    public interface IHasTitleBarColour
    {
        string TitleBarColor { get; }
    }
}
