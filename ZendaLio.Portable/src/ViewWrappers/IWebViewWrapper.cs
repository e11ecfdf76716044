/*
 * Declares leaving a web view, with a flag for whether to reset it.
 */
namespace ZendaLio.Portable.ViewWrappers
{
    public interface IWebViewWrapper
    {
        void Exit(bool reset);
    }
}
