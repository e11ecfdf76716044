/*
 * Saves one new contact into the Android contacts provider and reports whether it worked.
 * AddContact builds a list of insert operations: first a raw contact with no account, then one
 * data row for each filled-in field (name, title and department, phone, mobile, email, website)
 * plus a postal address row, each pointing back to the raw contact's insert. The whole list goes
 * to the content resolver as one batch, and any exception while building or applying it becomes a
 * false result rather than escaping to the caller.
 */
using System;
using System.Collections.Generic;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;

namespace Platform.Library.Droid.Services
{
    public class ContactService : IContactService
    {
        /// <summary>
        /// Returns true only when ApplyBatch hands back a non-null result array; a null
        /// contactDetails or a provider error, such as a missing contacts permission, ends in a
        /// catch block and returns false.
        /// </summary>
        public bool AddContact(IContactDataViewModel contactDetails)
        {
            try
            {
                IList<Android.Content.ContentProviderOperation> operationList = new List<Android.Content.ContentProviderOperation>();
                // Read before anything is added, so it is 0: the slot the raw contact insert will
                // take, whose result (the new raw contact id) every later back reference reads.
                int rawContactInsertIndex = operationList.Count;

                Android.Content.ContentProviderOperation.Builder op;
                op = Android.Content.ContentProviderOperation.NewInsert(Android.Provider.ContactsContract.RawContacts.ContentUri);
                // Null account type and name create the raw contact without linking it to any
                // account.
                op.WithValue("account_type", null);
                op.WithValue("account_name", null);
                operationList.Add(op.Build());

                // Each optional field is checked for both null and empty; a field that fails is
                // left out of the batch instead of being written as an empty row.
                if (contactDetails.DisplayName != null && contactDetails.DisplayName.Length > 0)
                {
                    //Name
                    op = Android.Content.ContentProviderOperation.NewInsert(Android.Provider.ContactsContract.Data.ContentUri);
                    // The raw contact id doesn't exist until the batch runs, so the back reference
                    // fills raw_contact_id from the result at rawContactInsertIndex; every data
                    // row below does the same.
                    op.WithValueBackReference("raw_contact_id", rawContactInsertIndex);
                    op.WithValue("mimetype", Android.Provider.ContactsContract.CommonDataKinds.StructuredName.ContentItemType);
                    // data1 of a StructuredName row is its display name column.
                    op.WithValue("data1", contactDetails.DisplayName);
                    operationList.Add(op.Build());
                }

                // One Organization row carries both values, so it is built when either is present;
                // a department with no title gives a row with data5 set and no data4.
                if ((contactDetails.Subtitle != null && contactDetails.Subtitle.Length > 0) || (contactDetails.Department != null && contactDetails.Department.Length > 0))
                {
                    op = Android.Content.ContentProviderOperation.NewInsert(Android.Provider.ContactsContract.Data.ContentUri);
                    op.WithValueBackReference("raw_contact_id", rawContactInsertIndex);
                    op.WithValue("mimetype", Android.Provider.ContactsContract.CommonDataKinds.Organization.ContentItemType);
                    if (contactDetails.Subtitle != null && contactDetails.Subtitle.Length > 0) //Business Title
                    {
                        // data4 is the Organization title column.
                        op.WithValue("data4", contactDetails.Subtitle);
                    }
                    if (contactDetails.Department != null && contactDetails.Department.Length > 0) //Department
                    {
                        // data5 is the Organization department column.
                        op.WithValue("data5", contactDetails.Department);
                    }
                    operationList.Add(op.Build());
                }

                if (contactDetails.Telephone != null && contactDetails.Telephone.Length > 0)
                {
                    //Phone Number
                    op = Android.Content.ContentProviderOperation.NewInsert(Android.Provider.ContactsContract.Data.ContentUri);
                    op.WithValueBackReference("raw_contact_id", rawContactInsertIndex);
                    op.WithValue("mimetype", Android.Provider.ContactsContract.CommonDataKinds.Phone.ContentItemType);
                    op.WithValue("data1", contactDetails.Telephone);
                    op.WithValue("data2", 0); //numbertype (0 = Custom)
                    op.WithValue("data3", "Phone"); //numberlabel
                    operationList.Add(op.Build());
                }

                // Telephone and mobile are both Phone rows of custom type 0 and differ only in
                // their data3 label, "Phone" or "Mobile".
                if (contactDetails.Mobile != null && contactDetails.Mobile.Length > 0)
                {
                    //Mobile Number
                    op = Android.Content.ContentProviderOperation.NewInsert(Android.Provider.ContactsContract.Data.ContentUri);
                    op.WithValueBackReference("raw_contact_id", rawContactInsertIndex);
                    op.WithValue("mimetype", Android.Provider.ContactsContract.CommonDataKinds.Phone.ContentItemType);
                    op.WithValue("data1", contactDetails.Mobile);
                    op.WithValue("data2", 0); //numbertype (0 = Custom)
                    op.WithValue("data3", "Mobile"); //numberlabel
                    operationList.Add(op.Build());
                }
 
                if (contactDetails.Email != null && contactDetails.Email.Length > 0)
                {
                    //Email 1
                    op = Android.Content.ContentProviderOperation.NewInsert(Android.Provider.ContactsContract.Data.ContentUri);
                    op.WithValueBackReference("raw_contact_id", rawContactInsertIndex);
                    op.WithValue("mimetype", Android.Provider.ContactsContract.CommonDataKinds.Email.ContentItemType);
                    op.WithValue("data1", contactDetails.Email);
                    // Type 0 is the custom type here too, so "Email" in data3 is the label shown
                    // for the address.
                    op.WithValue("data2", 0);
                    op.WithValue("data3", "Email");
                    operationList.Add(op.Build());
                }

                //Website 
                if (contactDetails.WebSite != null && contactDetails.WebSite.Length > 0)
                {
                    op = Android.Content.ContentProviderOperation.NewInsert(Android.Provider.ContactsContract.Data.ContentUri);
                    op.WithValueBackReference("raw_contact_id", rawContactInsertIndex);
                    op.WithValue("mimetype", Android.Provider.ContactsContract.CommonDataKinds.Website.ContentItemType);
                    op.WithValue("data1", contactDetails.WebSite);
                    op.WithValue("data2", "data1");// DATA1
                    op.WithValue("data3", "Website");
                    operationList.Add(op.Build());
                }

                //Address
                op = Android.Content.ContentProviderOperation.NewInsert(Android.Provider.ContactsContract.Data.ContentUri);
                // The postal row is added whatever the address fields hold, so with none filled in
                // it carries only its raw contact reference and mimetype.
                op.WithValueBackReference("raw_contact_id", rawContactInsertIndex);
                op.WithValue("mimetype", Android.Provider.ContactsContract.CommonDataKinds.StructuredPostal.ContentItemType);

                // StructuredPostal columns used: data4 street, data6 neighbourhood (which receives
                // Address2), data7 city, data8 region, data9 postcode, data10 country.
                if (contactDetails.Address1 != null && contactDetails.Address1.Length > 0)
                {
                    op.WithValue("data4", contactDetails.Address1);
                }
                if (contactDetails.Address2 != null && contactDetails.Address2.Length > 0)
                {
                    op.WithValue("data6", contactDetails.Address2);
                }
                if (contactDetails.TownCity != null && contactDetails.TownCity.Length > 0)
                {
                    op.WithValue("data7", contactDetails.TownCity);
                }
                if (contactDetails.StateCounty != null && contactDetails.StateCounty.Length > 0)
                {
                    op.WithValue("data8", contactDetails.StateCounty);
                }
                if (contactDetails.Country != null && contactDetails.Country.Length > 0)
                {
                    op.WithValue("data10", contactDetails.Country);
                }
                if (contactDetails.PostalCode != null && contactDetails.PostalCode.Length > 0)
                {
                    op.WithValue("data9", contactDetails.PostalCode);
                }
                operationList.Add(op.Build());

                try
                {
                    // "com.android.contacts" is the contacts provider's authority; sending every
                    // operation in one ApplyBatch call lets the back references resolve against
                    // earlier results.
                    var results = Android.App.Application.Context.ContentResolver.ApplyBatch("com.android.contacts", operationList);
                    if (results != null)
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                }
                // Reached when ApplyBatch returned null or threw; the inner catch swallows the
                // exception, so both cases give the same false.
                return false;
            }
            catch (Exception)
            {
                // Catches failures while building the operations, for example a
                // NullReferenceException when contactDetails is null.
                return false;
            }
        }
    }
}
