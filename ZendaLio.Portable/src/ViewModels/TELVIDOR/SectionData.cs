/*
 * Mutable values that the password and phone steps read and fill in through PreviousSectionData.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.ViewModels.TELVIDOR
{
    public class SectionData
    {
        public string Identification;
        public string Password;
        public string Validation1;
        public string Validation2;
        public string PhoneNumber;
        public CountryCode CountryCode;
    }
}
