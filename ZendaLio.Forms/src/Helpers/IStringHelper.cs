/*
 * Contract for cutting a string to a given length, optionally adding an ellipsis.
 */
namespace ZendaLio.Forms.Helpers
{
    public interface IStringHelper
    {
        string Truncate(string str, int truncatelength, bool withEllipse = false);
    }
}
