/*
 * Starts a phone call to the given number.
 */
namespace ZendaLio.Portable.Services
{
    public interface IPhoneCallService
    {
        void MakeCall(string PhoneNumber);
    }
}
