/*
 * Declares a read-only view of one contact: address, phone, email and web fields as strings, flags
 * such as IsActive and HasPhoneNumberOrEmail, a Location and a FeaturedImage. Callers change
 * nothing through properties; the only actions are the connectivity listener pair and the four
 * contact methods.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.Models
{
    public interface IContactDataViewModel
    {
        string Telephone { get; }

        string Mobile { get; }

        string Email { get; }

        string WebSite { get; }

        string DisplayName { get; }

        string Subtitle { get; }

        string Address1 { get; }

        string Address2 { get; }

        string TownCity { get; }

        string StateCounty { get; }

        string Country { get; }

        string PostalCode { get; }
        
        string Department { get; }

        bool IsActive { get; }

        bool IsReachable { get; }

        bool ShowAddress { get; }

        bool HasPhoneNumber { get; }

        bool HasPhoneNumberOrEmail { get; }
        
        Location Location { get;}
        
        ImageViewModel FeaturedImage { get; }

        void RegisterConnectivityListener();

        void UnRegisterConnectivityListener();

        Task CallContact();

        Task ShowPhoneAlertMessage(string phoneNumber);
        
        /// <summary>
        /// Unlike CallContact and ShowPhoneAlertMessage, this task yields a bool result.
        /// </summary>
        Task<bool> EmailHandler();
        
        void AddContactHandler();
    }
}
