/*
 * Kinds of external action: mail, phone, or browser.
 */
namespace ZendaLio.Portable
{
    public enum ExternalActionType
    {
        Mail,
        Phone,
        Browser
    }
}
