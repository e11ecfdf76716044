/*
 * Opens email composition addressed to one recipient.
 */
namespace ZendaLio.Portable.Services
{
    public interface IEmailService
    {
        void ComposeEmail(string recipient);
    }
}
