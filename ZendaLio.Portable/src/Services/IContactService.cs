using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// The device's address book.
    /// </summary>
    public interface IContactService
    {
        /// <summary>
        /// True when the contact was added.
        /// </summary>
        bool AddContact(IContactDataViewModel contactDetails);
    }
}
