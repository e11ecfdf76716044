/*
 * Declares a single Loaded callback for renderers to implement.
 */
namespace ZendaLio.Droid
{
    public interface ILoadedRenderer
    {
        void Loaded();
    }
}
