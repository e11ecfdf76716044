// Stands in for Mono.Android (Android.Provider.ContactsContract): the contacts provider's names.
namespace Android.Provider {
	public static class ContactsContract {
		public static class RawContacts {
			public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse ("content://com.android.contacts/raw_contacts");
		}

		public static class Data {
			public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse ("content://com.android.contacts/data");
		}

		public static class CommonDataKinds {
			public static class StructuredName {
				public const string ContentItemType = "vnd.android.cursor.item/name";
			}

			public static class Organization {
				public const string ContentItemType = "vnd.android.cursor.item/organization";
			}

			public static class Phone {
				public const string ContentItemType = "vnd.android.cursor.item/phone_v2";
			}

			public static class Email {
				public const string ContentItemType = "vnd.android.cursor.item/email_v2";
			}

			public static class Website {
				public const string ContentItemType = "vnd.android.cursor.item/website";
			}

			public static class StructuredPostal {
				public const string ContentItemType = "vnd.android.cursor.item/postal-address_v2";
			}
		}
	}
}
