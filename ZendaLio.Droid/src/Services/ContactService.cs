/*
 * Saves a contact into the Android address book by building one batch of content-provider inserts
 * and applying it in a single call. The first insert creates an empty raw contact, and each later
 * insert adds a data row that refers back to that row's generated id by its position in the batch.
 * Name, organisation, phone, mobile, email and website rows are added only for fields that are
 * non-null and non-empty, but the postal address row is always added. The method reports success
 * as a boolean and turns any exception into false.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Provider;
using AU = Android.Provider.ContactsContract.CommonDataKinds;
using JavaLang = Java.Lang;
using ZendaLio.Portable.Services;
using Plugin.CurrentActivity;
using ZendaLio.Portable.Models;

namespace ZendaLio.Droid.Services
{
    public class ContactService : IContactService
    {
        public bool AddContact(IContactViewModel contactDetails)
        {
            try
            {
                var operationList = new List<ContentProviderOperation>();
                // Captured before anything is added, so it is 0, the index of the raw contact
                // insert. Every data row uses it as a back-reference, and the provider fills in
                // the new contact's id.
                var op = operationList.Count;
                ContentProviderOperation.Builder op1 = ContentProviderOperation.NewInsert(ContactsContract.RawContacts.ContentUri);
                // A null account type and account name create the raw contact outside any synced
                // account, as a local device contact.
                op1.WithValue("account_type", null);
                op1.WithValue("account_name", null);
                operationList.Add(op1.Build());
            
                if (contactDetails.DisplayName != null && contactDetails.DisplayName.Length > 0)
                {
                    op1 = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri);
                    op1.WithValueBackReference("raw_contact_id", op);
                    op1.WithValue("mimetype", "vnd.android.cursor.item/name");
                    // For the structured name kind, data1 is the display name column.
                    op1.WithValue("data1", contactDetails.DisplayName);
                    operationList.Add(op1.Build());
                }

                // One organisation row carries both values. Its data4 column holds the title,
                // filled from the subtitle, and data5 holds the department; each is set only when
                // present.
                if ((contactDetails.Subtitle != null && contactDetails.Subtitle.Length > 0)
                    || (contactDetails.Department != null && contactDetails.Department.Length > 0))
                {
                    op1 = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri);
                    op1.WithValueBackReference("raw_contact_id", op);
                    op1.WithValue("mimetype", "vnd.android.cursor.item/organization");
                    if (contactDetails.Subtitle != null && contactDetails.Subtitle.Length > 0)
                    {
                        op1.WithValue("data4", contactDetails.Subtitle);
                    }
                    if (contactDetails.Department != null && contactDetails.Department.Length > 0)
                    {
                        op1.WithValue("data5", contactDetails.Department);
                    }
                    operationList.Add(op1.Build());
                }
            
                if (contactDetails.Telephone != null && contactDetails.Telephone.Length > 0)
                {
                    op1 = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri);
                    op1.WithValueBackReference("raw_contact_id", op);
                    op1.WithValue("mimetype", "vnd.android.cursor.item/phone_v2");
                    op1.WithValue("data1", contactDetails.Telephone);
                    // Type 0 is the custom type, so the provider shows the data3 label and the two
                    // numbers appear as Phone and Mobile.
                    op1.WithValue("data2", 0);
                    op1.WithValue("data3", "Phone");
                    operationList.Add(op1.Build());
                }
                if (contactDetails.Mobile != null && contactDetails.Mobile.Length > 0)
                {
                    op1 = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri);
                    op1.WithValueBackReference("raw_contact_id", op);
                    op1.WithValue("mimetype", "vnd.android.cursor.item/phone_v2");
                    op1.WithValue("data1", contactDetails.Mobile);
                    op1.WithValue("data2", 0);
                    op1.WithValue("data3", "Mobile");
                    operationList.Add(op1.Build());
                }
                if (contactDetails.Email != null && contactDetails.Email.Length > 0)
                {
                    op1 = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri);
                    op1.WithValueBackReference("raw_contact_id", op);
                    op1.WithValue("mimetype", "vnd.android.cursor.item/email_v2");
                    op1.WithValue("data1", contactDetails.Email);
                    op1.WithValue("data2", 0);
                    op1.WithValue("data3", "Email");
                    operationList.Add(op1.Build());
                }
                if (contactDetails.WebSite != null && contactDetails.WebSite.Length > 0)
                {
                    op1 = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri);
                    op1.WithValueBackReference("raw_contact_id", op);
                    op1.WithValue("mimetype", "vnd.android.cursor.item/website");
                    op1.WithValue("data1", contactDetails.WebSite);
                    op1.WithValue("data2", "data1");
                    op1.WithValue("data3", "Website");
                    operationList.Add(op1.Build());
                }

                // Added unconditionally, so a contact with no address fields still gets an empty
                // postal row. The columns are street (data4), neighbourhood (data6), city (data7),
                // region (data8), postcode (data9) and country (data10).
                op1 = ContentProviderOperation.NewInsert(ContactsContract.Data.ContentUri);
                op1.WithValueBackReference("raw_contact_id", op);
                op1.WithValue("mimetype", "vnd.android.cursor.item/postal-address_v2");
                if (contactDetails.Address1 != null && contactDetails.Address1.Length > 0)
                {
                    op1.WithValue("data4", contactDetails.Address1);
                }
                if (contactDetails.Address2 != null && contactDetails.Address2.Length > 0)
                {
                    op1.WithValue("data6", contactDetails.Address2);
                }
                if (contactDetails.TownCity != null && contactDetails.TownCity.Length > 0)
                {
                    op1.WithValue("data7", contactDetails.TownCity);
                }
                if (contactDetails.StateCounty != null && contactDetails.StateCounty.Length > 0)
                {
                    op1.WithValue("data8", contactDetails.StateCounty);
                }
                if (contactDetails.Country != null && contactDetails.Country.Length > 0)
                {
                    op1.WithValue("data10", contactDetails.Country);
                }
                if (contactDetails.PostalCode != null && contactDetails.PostalCode.Length > 0)
                {
                    op1.WithValue("data9", contactDetails.PostalCode);
                }
                operationList.Add(op1.Build());
            
                try
                {
                    // All rows go to the contacts authority in one ApplyBatch, so the
                    // back-references resolve within the same batch. A non-null result array
                    // counts as success.
                    ContentProviderResult[] results = Android.App.Application.Context.ContentResolver.ApplyBatch("com.android.contacts", operationList);
                    if (results != null)
                    {
                        return true;    
                    }
                }
                catch (System.Exception)
                {
                }
            
               // Reached when ApplyBatch throws or returns null. The exception is discarded, so
               // callers only ever see false.
               return false;   
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
