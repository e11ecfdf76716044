/*
 * Describes a contact's display, address and location data, plus actions for calling, emailing,
 * opening a website and adding the contact, with connectivity exposed through IsReachable.
 */
#region Using Directives

using ZendaLio.Portable.ViewModels.Content;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

#endregion

namespace ZendaLio.Portable.Models
{
    public interface IContactViewModel
	{
		string Telephone { get; set; }
		string Mobile { get; set; }
		string Email { get; set; }
		string WebSite { get; set; }
		string DisplayName { get; set; }
		string Subtitle { get; set; }
		string Address1 { get; set; }
		string Address2 { get; set; }
		string TownCity { get; set; }
		string StateCounty { get; set; }
		string Country { get; set; }
		string PostalCode { get; set; }
		string Department { get; set; }
		bool IsActive { get; set; }
		/// <summary>
		/// These three flags have no setters, so each implementation derives them from the fields
		/// above.
		/// </summary>
		bool ShowAddress { get; }
		bool HasPhoneNumber { get; }
		bool HasPhoneNumberOrEmail { get; }
		/// <summary>
		/// Location is the Xamarin.Essentials type, which carries coordinates for the contact.
		/// </summary>
		Location Location { get; set;}
		ImageViewModel FeaturedImage { get; set; }
		/// <summary>
		/// Paired with UnRegisterConnectivityListener; IsReachable is the read-only connectivity
		/// state exposed alongside them.
		/// </summary>
		void RegisterConnectivityListener();
		void UnRegisterConnectivityListener();
		Boolean IsReachable { get; }
		/// <summary>
		/// CallContact is the only action that returns a Task; every other handler here returns
		/// void.
		/// </summary>
		Task CallContact();
		void ShowPhoneAlertMessage(string PhoneNumber);
		void PhoneCallHandler();
		void MobileCallHandler();
		void EmailHandler();
		void WebHandler();
		void AddContactHandler();
	}
}
