/*
 * Contract exposing a single Cleanup method with no arguments and no result.
 */
namespace ZendaLio.Portable
{
    public interface ICleanable
    {
        void Cleanup();
    }
}
