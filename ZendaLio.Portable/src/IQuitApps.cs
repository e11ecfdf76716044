/*
 * Exposes one Quit operation that takes no arguments and returns nothing.
 */
namespace ZendaLio.Portable
{
    public interface IQuitApps
    {
        void Quit();
    }
}
