/*
 * Declares one void call that starts an ExternalActionType action for a URL.
 */
namespace ZendaLio.Portable.Executors
{
    public interface IExternalActionExecutor
    {
        void StartExternalAction(ExternalActionType externalActionType, string url);
    }
}
