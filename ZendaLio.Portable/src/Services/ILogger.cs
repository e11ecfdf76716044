/*
 * Writes a text line to a local log.
 */
namespace ZendaLio.Portable.Services
{
    public interface ILogger
    {
        void LocalLog(string text);
    }
}
